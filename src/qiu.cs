using UnityEngine;

public class qiu : MonoBehaviour
{
    Rigidbody2D rig;

    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Each click sets a fixed velocity of (2, 7), replacing the current motion.
            rig.velocity = new Vector2(2, 7);
        }
    }
}
