using UnityEngine;

public class TEST : MonoBehaviour
{
    public GameObject Button;
    float alpha;
    void Start()
    {
        // Reads the alpha once at start, logs it with 0.05 added, and never writes it back.
        alpha = Button.GetComponent<CanvasGroup>().alpha;
        alpha = alpha + 0.05f;
        Debug.Log(alpha);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
