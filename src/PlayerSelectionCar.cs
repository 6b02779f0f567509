/*
 * Sets up the player car at start from ShopManagerScript.currentCarIndex. Indices 1 to 12 pick the
 * sprite and smoke particle at index-1, and any other value picks sprite 12 with the first smoke
 * particle. Two cars also resize the box collider. SetActiveFalseAllParticle turns every smoke
 * object off, and PlayerScript calls it on a crash.
 */
using UnityEngine;

public class PlayerSelectionCar : MonoBehaviour
{

    /// <summary>
    /// Filled in Start before CarUpdate, which uses it.
    /// </summary>
    SpriteRenderer carSR;

    public GameObject[] smokeParticles;

    public Sprite[] carsSprites;

	// Use this for initialization
	void Start ()
    {
        carSR = GetComponent<SpriteRenderer>();
        CarUpdate();
	}
	
	void CarUpdate ()
    {
		switch(ShopManagerScript.currentCarIndex)
        {
            case 1:
                carSR.sprite = carsSprites[0];
                smokeParticles[0].SetActive(true);
                break;

            case 2:
                carSR.sprite = carsSprites[1];
                smokeParticles[1].SetActive(true);
                break;

            case 3:
                carSR.sprite = carsSprites[2];
                smokeParticles[2].SetActive(true);
                break;

            case 4:
                carSR.sprite = carsSprites[3];
                smokeParticles[3].SetActive(true);
                break;

            case 5:
                carSR.sprite = carsSprites[4];
                smokeParticles[4].SetActive(true);
                // Car 5 gets a 16 by 40 collider and car 11 a 16 by 33 one, and the others keep
                // the size set on the object.
                this.GetComponent<BoxCollider2D>().size = new Vector2(16, 40);
                break;

            case 6:
                carSR.sprite = carsSprites[5];
                smokeParticles[5].SetActive(true);
                break;

            case 7:
                carSR.sprite = carsSprites[6];
                smokeParticles[6].SetActive(true);
                break;

            case 8:
                carSR.sprite = carsSprites[7];
                smokeParticles[7].SetActive(true);
                break;

            case 9:
                carSR.sprite = carsSprites[8];
                smokeParticles[8].SetActive(true);
                break;

            case 10:
                carSR.sprite = carsSprites[9];
                smokeParticles[9].SetActive(true);
                break;

            case 11:
                carSR.sprite = carsSprites[10];
                smokeParticles[10].SetActive(true);
                this.GetComponent<BoxCollider2D>().size = new Vector2(16, 33);
                break;

            case 12:
                carSR.sprite = carsSprites[11];
                smokeParticles[11].SetActive(true);
                break;

            default:
                // carsSprites needs at least 13 entries for this case, and smokeParticles at least
                // 12 for cases up to 12.
                carSR.sprite = carsSprites[12];
                smokeParticles[0].SetActive(true);
                break;

        }
	}

    public void SetActiveFalseAllParticle()
    {
        for (int i = 0; i < smokeParticles.Length; i++)
        {
            smokeParticles[i].SetActive(false);
        }
    }
}
