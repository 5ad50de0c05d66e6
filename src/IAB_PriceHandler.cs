using UnityEngine;

public class IAB_PriceHandler : MonoBehaviour
{
    public void UpdateIABPrices() {
    }
}
