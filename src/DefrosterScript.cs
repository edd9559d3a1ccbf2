/*
 * Turns the items inside its trigger into a new dish when the displayed year is moved back.
 * Trigger events keep a count per ingredient id and a list of the objects inside. While ingredient
 * 0 is present, Update records the year in Text as a baseline, then compares each later year with
 * it. When the year is exactly five lower, the contents are destroyed and foods[3] is spawned,
 * with guide handed to its Locomotion so it can be dragged.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DefrosterScript : MonoBehaviour
{
    public GameObject[] foods = new GameObject[6];
    public Transform guide;
    public TextMeshPro Text;

    /// <summary>
    /// Counts indexed by Ingredients.id, so ids must lie between 0 and 5.
    /// </summary>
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
        if (ingredients[0] >= 1)
        {
            if (!isReady)
            { 
                int.TryParse(Text.text, out startYear);
                isReady = true;
            }
            else if (isReady)
            {
                int.TryParse(Text.text, out endYear); 
                // For example, a baseline of 2000 and a shown 1995 give -5; a jump straight to
                // 1990 gives -10, which never matches.
                if (endYear - startYear == -5)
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
                    GameObject dish = Instantiate(foods[3], new Vector3(transform.position.x, transform.position.y, transform.position.z - 2.0f), transform.rotation);
                    dish.GetComponent<Locomotion>().guide = guide;
                    isReady = false;
                }
            }
        }
        else isReady = false;
    }
}
