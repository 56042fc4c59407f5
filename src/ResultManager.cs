/*
 * Spawns groups of prefabs at fixed or slightly randomised positions. Result picks a group by
 * code, and AddYao and AddBox each place three copies around a given x.
 */
using UnityEngine;
using Facebook.Unity;

public class ResultManager :MonoBehaviour
{
    [SerializeField]
    private GameObject yao;
    [SerializeField]
    private GameObject box;
    [SerializeField]
    private GameObject bo;
    [SerializeField]
    private GameObject knife;
    [SerializeField]
    private GameObject jumpBall;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Result(int r)
    {
        // Only codes 0, 1 and 4 spawn anything, and any other value does nothing.
        switch (r)
        {
            case 0:
                // The integer range gives a height offset from -0.30 to 0.29.
                Instantiate(jumpBall, new Vector3(-2.4f, Random.Range(-30, 30) / 100f, 0) , Quaternion.identity); 
                break;
            case 1:
                Instantiate(bo, new Vector3(-2.4f, -0.49f, 0), Quaternion.identity);
                break; 
            // The three knives form a diagonal, so the lowest and rightmost one crosses Knife's
            // sound threshold first.
            case 4: Instantiate(knife, new Vector3(-4, 0.42f, 0), Quaternion.identity);
                Instantiate(knife, new Vector3(-3.3f, 0.05f, 0), Quaternion.identity);
                Instantiate(knife, new Vector3(-2.6f, -0.32f, 0), Quaternion.identity);
                break;
        }
    }

    void AddYao(float x)
    {
        Instantiate(yao, new Vector3(x - 0.1f, -0.645f, 0), Quaternion.identity);
        Instantiate(yao, new Vector3(x, -0.605f, 0), Quaternion.identity);
        Instantiate(yao, new Vector3(x + 0.033f, -0.665f, 0), Quaternion.identity);
    }

    void AddBox(float x)
    {
        // Offsets are integer hundredths with an exclusive maximum, which puts the boxes at x-0.10
        // to x+0.09, x+0.20 to x+0.39, and x-0.40 to x-0.21.
        Instantiate(box, new Vector3((x + Random.Range(-10, 10) / 100f), 1.34f, 0), Quaternion.identity);
        Instantiate(box, new Vector3(x + 0.2f + Random.Range(0, 20) / 100f, 1.14f, 0), Quaternion.identity);
        Instantiate(box, new Vector3(x - 0.2f + Random.Range(-20, 0) / 100f, 1.54f, 0), Quaternion.identity);
    }
}
