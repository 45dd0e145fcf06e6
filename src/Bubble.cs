/*
 * Keeps this object at the position of the player found at Start, every frame.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
    private Transform player;
    private Transform myTransform;

    void Start()
    {
        this.player = FindObjectOfType <PlayerController >().transform;
        this.myTransform = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        myTransform.position = player.position;
    }
}
