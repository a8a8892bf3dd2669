using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One letter box of the answer. The first active box in UIManager.inputBox takes the typed letter
/// and hands isActive on to the next box; the last box, once filled, has the word judged.
/// </summary>
public class InputBox : MonoBehaviour
{
    public bool isActive;

    // Each typed letter goes into one box only, even when the box it activates updates later in
    // the same frame.
    private static int letterFrame = -1;

    private void Update()
    {
        if (!isActive || Input.inputString == "" || letterFrame == Time.frameCount)
        {
            return;
        }
        GameObject[] boxes = UIManager.Instance.inputBox;
        int i = System.Array.IndexOf(boxes, gameObject);
        for (int j = 0; j < i; j++)
        {
            if (boxes[j].GetComponent<InputBox>().isActive)
            {
                return;
            }
        }
        letterFrame = Time.frameCount;
        GetComponentInChildren<Text>().text = Input.inputString;
        isActive = false;
        if (i + 1 < boxes.Length)
        {
            boxes[i + 1].GetComponent<InputBox>().isActive = true;
        }
        else
        {
            UIManager.Instance.Adjust_InputBox();
        }
    }
}
