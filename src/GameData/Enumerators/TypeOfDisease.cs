namespace GameData.Enumerators
{
    /// <summary>
    /// Типы болезней, о лечении которых сообщают инструменты
    /// </summary>
    public enum TypeOfDisease
    {
        /// <summary>
        /// The host's report command parses these names, case-sensitively.
        /// </summary>
        DIRT,
        RABBISH,
        CARIES_PART_1,
        CARIES_PART_2,
        CARIES_PART_3,
        CARIES_PART_4,
        AIR_TOOL,
        PHLUS_SCAN,
        SYRINGE,
        CUTTING,
        STONES,
        WHITING,
        TAMPON_ACTION,
        SCAR,
        BRECKETS,
        TEETH_PULLING,
        IMPLANT_SETTING,
        CRACK_CREAMING,
        POLISHING
    }
}
