namespace GameData.Enumerators
{
    /// <summary>
    /// Игровые этапы лечения; NONE - этапов не осталось
    /// </summary>
    public enum GamePhases
    {
        /// <summary>
        /// NONE comes first, so it is the default. GamePage treats it as treatment finished.
        /// </summary>
        NONE,
        TOOTH_BRUSH,
        PINCET,
        ZOND,
        AIR,
        BORMACHINE,
        GEL,
        LASER,
        MAKE_TEETH_WHITE,
        CLEANING_STONES,
        RENTGEN,
        INJECTION,
        SCALPEL,
        COTTON,
        SCAR_CURE,
        BRECKETS_SET,
        DENT_CLIP,
        SETTING_TOOTH,
        COVERING_CREAM,
        POLISHING
    }
}
