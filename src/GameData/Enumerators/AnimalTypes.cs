namespace GameData.Enumerators
{
    /// <summary>
    /// Живность для лечения; порядок совпадает с индексами C_AnimalSelected
    /// </summary>
    public enum AnimalTypes
    {
        CROCODILE,
        GIPPO,
        GORILLA,
        LION
    }
}
