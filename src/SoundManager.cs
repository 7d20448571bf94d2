using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager soundManager;
    // Start is called before the first frame update
    private void Awake()
    {
       
    }

    void OnEnable()
    {
        // The first enabled instance is kept, and any later one destroys its whole GameObject.
        if (soundManager != this)
        {
            if (soundManager == null)
            {
                soundManager = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
