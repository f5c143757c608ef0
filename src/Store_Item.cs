/*
 * Writes the item's name and price to its labels every frame. UpdateHandler copies the price into
 * the store handler, whose purchase methods then charge it.
 */
using TMPro;
using UnityEngine;

public class Store_Item : MonoBehaviour
{
    [Header("Item Details")]
    [SerializeField]
    private string itemName;
    [SerializeField]
    private int itemPrice;
    [Header("References")]
    [SerializeField]
    private Store_Handler store_Handler;

    [SerializeField]
    private TMP_Text itemNameText, itemPriceText;
    public void Update()
    {
        itemNameText.text = itemName;
        itemPriceText.text = itemPrice.ToString();
    }

    public void UpdateHandler()
    {
        store_Handler.priceValue = itemPrice;
    }
}
