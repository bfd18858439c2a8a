using UnityEngine;

/// <summary>
/// Runs a frame-counted coin burst once the static dowork is set elsewhere. It spawns five copies
/// of the coins template at frames 90, 100, 110, 120 and 130, each with a sound. At frame 150 it
/// raises the static incr_coin and stops. Only Start clears incr_coin here.
/// </summary>
public class soldavik_demo : MonoBehaviour
{

    public static bool dowork;
    public int counter;
    public static bool incr_coin;
    public GameObject coins;

    public GameObject g1;
    public GameObject g2;

    public GameObject g3;
    public GameObject g4;
    public GameObject g5;


    // Use this for initialization
	void Start ()
    {

        dowork = false;
        incr_coin = false;
        counter = 0;
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (dowork)
        {
            // Counts frames, not seconds, so at 60 fps the first coin appears after 1.5 s.
            counter++;
            if (counter == 90)
            {

                // Each copy takes the template's position and rotation, and g1 to g5 keep the
                // latest copies.
                g1 = Instantiate(coins, coins.transform.position, coins.transform.rotation) as GameObject;
                audio.Play();
            }
            else if (counter == 100)
            {


                g2 = Instantiate(coins, coins.transform.position, coins.transform.rotation) as GameObject;
                audio.Play();
            }
            if (counter == 110)
            {
                g3 = Instantiate(coins, coins.transform.position, coins.transform.rotation) as GameObject;

                audio.Play();
            }
            else if (counter == 120)
            {
                g4 = Instantiate(coins, coins.transform.position, coins.transform.rotation) as GameObject;
                audio.Play();
            }
            else if (counter == 130)
            {
                g5 = Instantiate(coins, coins.transform.position, coins.transform.rotation) as GameObject;
                audio.Play();
            }
            // Resetting counter and dowork lets a later dowork replay the full sequence.
            if (counter == 150)
            {
                incr_coin = true;
                counter = 0;
                dowork = false;
                 

            }

        


        }

	
	}
}
