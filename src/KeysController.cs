/*
 * Keeps a name-to-KeyCode binding table, fills it with defaults in Start and shows each binding in
 * its label. A UI button passes itself to ChangeKey; the next key event OnGUI sees is stored under
 * that button's GameObject name and written into the Text of its first child, which ends the wait.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeysController : MonoBehaviour
{
    public Text up;
    public Text left;
    public Text right;
    public Text down;
    public Text jump;

    private GameObject currentKey;

    public Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>();

    void Start()
    {
        keys.Add("Up", KeyCode.W);
        keys.Add("Down", KeyCode.S);
        keys.Add("Right", KeyCode.D);
        keys.Add("Left", KeyCode.A);
        keys.Add("Jump", KeyCode.Space);

        up.text = keys["Up"].ToString();
        down.text = keys["Down"].ToString();
        right.text = keys["Right"].ToString();
        left.text = keys["Left"].ToString();
        jump.text = keys["Jump"].ToString();
    }

    void Update()
    {
        if (Input.GetKey(keys["Left"]))
        {

        }

        if (Input.GetKey(KeyCode.M))
        {
            Debug.Log(keys["Up"]);
            // Pressing M drops a pending rebind.
            currentKey = null;

        }
    }

    void OnGUI()
    {
        if (currentKey != null)
        {
            Event ev = Event.current;
            if (ev.isKey)
            {
                // The button name must match a table key such as "Up"; the indexer adds a new
                // entry for any other name.
                keys[currentKey.name] = ev.keyCode;
                currentKey.transform.GetChild(0).GetComponent<Text>().text = ev.keyCode.ToString();
                currentKey = null;
            }

        }
    }

    public void ChangeKey(GameObject clicked)
    {
        currentKey = clicked;
    }
}
