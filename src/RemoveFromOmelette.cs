/*
 * When its topping is destroyed before the omelette is saved, deletes that topping's record from
 * OmeletteStorage.
 */
using UnityEngine;

public class RemoveFromOmelette : MonoBehaviour {
    public static bool  Saved;

    public void OnDestroy()
    {
        if (Saved == false)
        {
            Topping topping = GetComponent<Topping>();
            OmeletteStorage.RemoveTopping(topping);
        }
    }
}
