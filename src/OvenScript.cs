/*
 * Makes a dish from the items inside its trigger when the displayed year moves forward by four.
 * Trigger events keep per-id ingredient counts and the list of objects inside. While ingredients 3
 * and 4 are both present, Update takes the year in Text as a baseline on the first frame. It then
 * checks each later year against that baseline. On an exact +4 it destroys the contents, clears
 * the counts and spawns foods[5] with guide set on its Locomotion.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class OvenScript : MonoBehaviour
{
    public GameObject[] foods = new GameObject[6];
    public Transform guide;
    public TextMeshPro Text;

    int[] ingredients = new int[6];
    List<GameObject> objects = new List<GameObject>();
    bool isReady = false;

    int startYear;
    int endYear;

    void OnTriggerEnter(Collider other)
    {
        Ingredients ingredient = other.GetComponent<Ingredients>();
        ingredients[ingredient.id]++;
        objects.Add(other.gameObject);
    }

    void OnTriggerExit(Collider other)
    {
        Ingredients ingredient = other.GetComponent<Ingredients>();
        ingredients[ingredient.id]--;
        objects.Remove(other.gameObject);
    }

    void Update()
    {
        if (ingredients[3] >= 1 && ingredients[4] >= 1)
        {
            if (!isReady)
            { 
                // A failed parse leaves 0, so a non-numeric year still gives a baseline.
                int.TryParse(Text.text, out startYear);
                isReady = true;
            }
            else if(isReady)
            {
                int.TryParse(Text.text, out endYear); 
                // For example, a baseline of 2000 and a shown 2004 match; 2005 does not.
                if (endYear - startYear == 4)
                {
                    foreach (GameObject g in objects)
                    {
                        Destroy(g);
                    }
                    objects.Clear();
                    for (int i=0; i<ingredients.Length; i++)
                    {
                        ingredients[i] = 0;
                    }
                    // The dish appears 2 units toward negative z from the oven, keeping the oven's
                    // rotation.
                    GameObject dish = Instantiate(foods[5], new Vector3(transform.position.x, transform.position.y, transform.position.z - 2.0f), transform.rotation);
                    dish.GetComponent<Locomotion>().guide = guide;
                    // Clearing isReady means a fresh baseline is taken if matching ingredients
                    // remain.
                    isReady = false;
                }
            }
        }
        else isReady = false;
    }
}
