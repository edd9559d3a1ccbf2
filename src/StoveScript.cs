/*
 * Makes a dish from the items inside its trigger when the displayed year moves forward by three.
 * Trigger events count ingredients by id and track every object inside. While ingredients 1 and 2
 * are both present, Update captures the year in Text as a baseline, then compares later years with
 * it. On an exact +3 it destroys everything inside, clears the counts and spawns foods[4], passing
 * guide to its Locomotion so the dish can be dragged.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class StoveScript : MonoBehaviour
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
        // Colliders without Ingredients are not counted but still join objects, so they are
        // destroyed along with the ingredients when a dish is made.
        if(ingredient)
        {
            ingredients[ingredient.id]++;
        }
        objects.Add(other.gameObject);
    }

    void OnTriggerExit(Collider other)
    {
        Ingredients ingredient = other.GetComponent<Ingredients>();
        if(ingredient)
        {
            ingredients[ingredient.id]--;
        }
        objects.Remove(other.gameObject);
    }

    void Update()
    {
        if (ingredients[1] >= 1 && ingredients[2] >= 1)
        {
            if (!isReady)
            { 
                int.TryParse(Text.text, out startYear);
                isReady = true;
            }
            else if (isReady)
            {
                int.TryParse(Text.text, out endYear);
                // For example, a baseline of 2000 and a shown 2003 match; a jump to 2010 skips
                // past the match.
                if (endYear  - startYear == 3)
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
                    // The dish is placed 2 units toward negative z from the stove, with the
                    // stove's rotation.
                    GameObject dish = Instantiate(foods[4], new Vector3(transform.position.x, transform.position.y, transform.position.z - 2.0f), transform.rotation);
                    dish.GetComponent<Locomotion>().guide = guide;
                    isReady = false;
                }
            }
        }
        else isReady = false;
    }
}
