using UnityEngine;

public class drop : MonoBehaviour
{
    Animator dropani;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an Animator on this object, or pressing C throws.
        dropani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown (KeyCode.C))
        {
            dropani.SetBool("drop", true);
        }
    }
}
