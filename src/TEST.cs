using UnityEngine;

public class TEST : MonoBehaviour
{
    public GameObject Button;
    float alpha1;
    void Start()
    {
        // Reads the alpha once at start, logs it with 0.05 added, and never writes it back.
        alpha1 = Button.GetComponent<CanvasGroup>().alpha;
        alpha1 = alpha1 + 0.05f;
        Debug.Log(alpha1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
