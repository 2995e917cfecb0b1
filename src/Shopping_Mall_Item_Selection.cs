/*
 * Handles eight item buttons: each click hides the chosen item and its bucket entry and counts the
 * pick, and once eight picks are counted this whole GameObject is hidden.
 */
using UnityEngine;

public class Shopping_Mall_Item_Selection : MonoBehaviour {

    public GameObject[] PurchasingItems;

    public GameObject[] Bucket;
    public int i;
    public int count;

    public void OnClickItem1()
    {
        // The buttons use indices 1 to 8, so both arrays need at least nine elements; these
        // handlers never touch index 0.
        i=1;
       Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        // count rises on every click, including a repeat of the same button, so the total reaches
        // 8 after eight clicks rather than after eight distinct items.
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem2()
    {
        i=2;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem3()
    {
        i = 3;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem4()
    {
        i = 4;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem5()
    {
        i = 5;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem6()
    {
        i = 6;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem7()
    {
        i = 7;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void OnClickItem8()
    {
        i = 8;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }

    public void CheckTotalAmount()
    {
        // The panel closes only when the count is exactly 8.
        if(count==8)
        {
            gameObject.SetActive(false);
        }
    }
}
