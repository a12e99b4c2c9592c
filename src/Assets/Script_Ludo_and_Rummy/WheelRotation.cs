using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    public float speed = 1f;
    public bool IsRotate = true;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        if (IsRotate)
        {
            transform.Rotate(0.0f, 0.0f, -speed);
        }
    }
}
