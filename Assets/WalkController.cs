/*
 * Counts active touches each frame and tracks which of two UI buttons, walk or toggle, was pressed
 * first, sharing the state through static fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class WalkController : MonoBehaviour
{
    public static bool IsPressed;
    public static int FingerID;
    public static int IDCacher;
    public static bool is_Walking = false;

    [SerializeField] private Text SSSS;
    [SerializeField] private Text xxxx;
    /// <summary>
    /// 0 when neither button owns the state, 1 when walk was pressed first, 2 when toggle was; only
    /// the owning button's release resets it.
    /// </summary>
    private int FingerIDLogic;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var touchCount = 0;
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
            }
            else
            {
                touchCount = touchCount + 1;
            }
            // Written inside the loop, so with no touches the label and IDCacher keep their
            // previous values.
            xxxx.text = "" + touchCount;
            IDCacher = touchCount;
        }

        // Toggle pressed first while one touch was active, then walk pressed: FingerID is cleared.
        if (is_Walking == true && IsPressed == true && FingerID == 1 && FingerIDLogic == 2)
        {
            FingerID = 0;
        }
    }

    public void WalkingButtonDown()
    {
        is_Walking = true;
        if (FingerIDLogic == 0)
        {
            FingerIDLogic = 1;
        }
    }

    public void WalkingButtonUp()
    {
        is_Walking = false;
        if (FingerIDLogic == 1)
        {
            FingerIDLogic = 0;
        }
    }

    public void ToggleCheckDown()
    {
        IsPressed = true;
        SSSS.text = "" + IDCacher;
        // Uses the count from the last Update, e.g. 1 when only this finger was down.
        FingerID = IDCacher;

        if (FingerIDLogic == 0)
        {
            FingerIDLogic = 2;
        }
    }

    public void ToggleCheckUp()
    {
        IsPressed = false;
        if (FingerIDLogic == 2)
        {
            FingerIDLogic = 0;
        }
    }
}
