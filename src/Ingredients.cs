/*
 * Tags an object with the id that the cooking scripts count.
 */
using UnityEngine;

public class Ingredients : MonoBehaviour
{
    public int id = -1;
}
