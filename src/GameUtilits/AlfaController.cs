/*
 * Changes a sprite's alpha by value on each call and reports when the fade is done, so callers
 * repeat until it returns true. AlfaIn lowers alpha and finishes at 0 or below; AlfaOut raises it
 * and finishes at 1 or above. Example: starting from 1 with step 0.25, AlfaIn returns true on the
 * fourth call.
 */
using UnityEngine;

namespace GameUtilits
{
    public static class AlfaController
    {
        public static bool AlfaIn(SpriteRenderer sprite, float value = 0.25f)
        {
            Color colorSprite = sprite.color;
            colorSprite.a -= value;
            sprite.color = colorSprite;
            if (colorSprite.a <= 0f)
                return true;
            else
                return false;
        }

        public static bool AlfaOut(SpriteRenderer sprite, float value = 0.25f)
        {
            Color colorSprite = sprite.color;
            colorSprite.a += value;
            sprite.color = colorSprite;
            if (colorSprite.a >= 1.0f)
                return true;
            else
                return false;
        }
    }
}
