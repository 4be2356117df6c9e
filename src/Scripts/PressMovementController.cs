using UnityEngine;

//On the press: tells the game when the press is crushing the current item, and brings the press back up when the player lets go.
public class PressMovementController : MonoBehaviour
{
    public Vector3 startPosition = new Vector3(0, 8, 0);
    public float returnSpeed = 3f;

    private BoxCollider2D pressCollider;

    private void Awake()
    {
        pressCollider = GetComponent<BoxCollider2D>();
    }

    private void Update()
    {
        GameManager.crushing = GameManager.gameOn && GameManager.currentObject != null
            && GameManager.currentObject.GetComponent<BoxCollider2D>().IsTouching(pressCollider);

        if (GameManager.gameOn && !GameManager.down)
        {
            transform.position = Vector3.MoveTowards(transform.position, startPosition, returnSpeed * Time.deltaTime);
        }
    }
}
