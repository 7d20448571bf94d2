using UnityEngine;

public class RotateTerrain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets a quarter turn about z relative to the parent, once.
        gameObject.transform.localRotation = Quaternion.Euler(0,0,90);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
