// Stand-in for the destructible-sprite library's sprite component: a destructible whose mask is the alpha of the object's sprite.
public class D2D_DestructibleSprite : D2D_Destructible
{
}
