// Stand-in for the destructible-sprite library's sprite component: a destructible on a sprite, whose AlphaTex the sprite's material shows.
public class D2D_DestructibleSprite : D2D_Destructible
{
}
