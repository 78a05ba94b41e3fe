/*
 * Loads this view's sprite from static Macaroni state, choosing the sauce or cheese slot by the
 * inherited sauce flag. It stores non-null sprites back into the matching slot.
 */
using UnityEngine;

public class MacaroniSause : SpagSauseBase {
    public override void Load()
    {
        Sprite sprite = null;
        if (sauce) sprite = Macaroni.Sauce;
        else sprite = Macaroni.Cheese;

        SetSprite(sprite);
    }

    protected override void SetCheeseSprite(Sprite sprite)
    {
        // A null sprite is ignored, so an earlier choice isn't wiped.
        if(sprite != null) Macaroni.Cheese = sprite;
    }

    protected override void SetSauseSprite(Sprite sprite)
    {
        if(sprite != null) Macaroni.Sauce = sprite;
    }
}
