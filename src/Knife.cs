/*
 * Slides a knife rightward at a fixed speed and plays its sound once, when it first passes x = -2.
 * The knife is destroyed just beyond the right edge that PublicData stores.
 */
using UnityEngine;

public class Knife : MonoBehaviour
{
    private AudioSource sound;

    public float horizontalSpeed = 3;

    bool isPlayed;

    // Use this for initialization
    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(horizontalSpeed * Time.deltaTime, 0, 0);
        if (!isPlayed) {
            if (transform.position.x > -2f)
            {
                sound.Play();
                isPlayed = true;
            }
        }
        if (transform.position.x > PublicData.rightEdge + 0.5f)
        {
            Destroy(this.gameObject);
        }

    }
}
