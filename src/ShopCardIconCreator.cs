/*
 * Sets a shop card sprite by its collection id and scales it uniformly in x and y to
 * maxSpriteSize.
 */
using UnityEngine;

public class ShopCardIconCreator : MonoBehaviour
{

    public float maxSpriteSize = 1.4f;

    private tk2dSprite sprite;

    public void SetIcon(int spriteId)
    {
        sprite = GetComponent<tk2dSprite>();
        sprite.SetSprite(spriteId);
        sprite.scale = new Vector3(maxSpriteSize, maxSpriteSize, 1f);
    }

    void Update()
    {

    }
}
