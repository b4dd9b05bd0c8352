/*
 * Each frame this object eases toward the object tagged "Player" while spinning slowly, and on
 * touching it plays the sound found by the "CoinSound" tag and removes itself.
 */
using UnityEngine;

public class flyToMeter : MonoBehaviour
{

    GameObject meter;
    public AudioSource CoinSound;


    // Start is called before the first frame update
    void Start()
    {
        meter = GameObject.FindGameObjectWithTag("Player");
        CoinSound = GameObject.FindGameObjectWithTag("CoinSound").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame this covers a fixed fraction of the remaining gap, so movement slows near the
        // target; at 60 fps that is about 8% per frame.
        transform.position = Vector3.Lerp(transform.position, meter.transform.position, 5 * Time.deltaTime);
        transform.Rotate(Vector3.right * Time.deltaTime * 5);

    }

    void OnCollisionEnter(Collision Col)
    {
        // Collisions with anything else are ignored.
        if (Col.gameObject.tag == "Player")
        {
            CoinSound.Play();
            Destroy(gameObject);
        }
    }
}
