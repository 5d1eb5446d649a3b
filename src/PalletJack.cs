/*
 * Raises and lowers a pallet jack's lifter. Two sources drive it: UI pointer events that hold
 * moveUp or moveDown, and the "PalletHand" ControlFreak2 axis. Each physics step, every active
 * source translates the lifter along its local y axis at moveSpeed per second, within fixed
 * bounds.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;

public class PalletJack : MonoBehaviour
{
    public GameObject lifter;
    private bool moveUp;
    private bool moveDown;
    public float moveSpeed = 2f;

    public int StateHand;
    public Transform hand;
    public float minHand;
    public float maxHand;
    float angle;

    void FixedUpdate()
    {
        // The axis is truncated to an int, so only full deflection moves the lifter.
        StateHand = (int)CF2Input.GetAxis("PalletHand");

        // moveUp and moveDown are set while a button is held, through the pointer methods below.
        if (moveUp)
        {
            print("Lifter y: " + lifter.transform.position.y);
            // The limit is checked on local y, while the log prints world y. Reaching 2.2 returns
            // from the whole step, which also skips the down button and axis handling.
            if(lifter.transform.localPosition.y >= 2.2f)
                return;

            lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
        }
        if (moveDown)
        {
            print("Lifter y: " + lifter.transform.position.y);
            // At -0.2 local y the step ends here too, so the axis switch below does not run.
            if(lifter.transform.localPosition.y <= -0.2f)
                return;

            lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
        }
        switch (StateHand)
        {
            case 1:
                // The axis uses minHand and maxHand as lifter bounds, separate from the fixed 2.2
                // and -0.2 button bounds.
                if (lifter.transform.localPosition.y >= maxHand)
                    return;
                lifter.transform.Translate(Vector3.up * Time.deltaTime * moveSpeed);
                break;
            case -1:
                if (lifter.transform.localPosition.y <= minHand)
                    return;

                lifter.transform.Translate(Vector3.down * Time.deltaTime * moveSpeed);
                break;
        }
    }

    public void UpPointerDown()
    {
        moveUp = true;
    }

    public void UpPointerUp()
    {
        moveUp = false;
    }

    public void DownPointerDown()
    {
        moveDown = true;
    }

    public void DownPointerUp()
    {
        moveDown = false;
    }
}
