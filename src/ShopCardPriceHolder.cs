/*
 * Holds the shop card's reference to the color controller of its price icon button.
 */
using UnityEngine;

public class ShopCardPriceHolder : MonoBehaviour
{
	public ButtonColorControler priceIcon;
}
