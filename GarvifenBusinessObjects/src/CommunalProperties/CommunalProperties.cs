namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// None is 0 and means no meter. Day and night electricity are separate meters.
    /// </summary>
    public enum CounterType
    {
        None = 0,
        ColdWaterCounter = 1,
        HotWaterCounter = 2,
        ElectricСounterDay = 3,
        ElectricСounterNight = 4
    }

    /// <summary>
    /// Icon enums count up implicitly from None = 0, so reordering members changes the stored
    /// values.
    /// </summary>
    public enum PayerInfoIcon
    {
        None = 0,
        Person,
        GeoTag
    }

    public enum InputIcon
    {
        None = 0,
        Tag,
        GreenTag,
        Person,
        Number
    }

    public enum ServiceTypeIcon
    {
        None = 0,
        Electricity,
        Garbage,
        Gas,
        Heating,
        Home,
        Internet,
        WaterSupply
    }
}
