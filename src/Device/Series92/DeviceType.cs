namespace Scanner.Device.Series92
{
    public enum DeviceType
    {
        /// <summary>
        /// Values are single bits, so types can be combined as flags.
        /// </summary>
        None = 0x0000, //По умолчанию
        PMeterX59 = 0x0001, //Активная энергия
        QMeterX60 = 0x0002, //Реактивная энергия
        PQMeterX49 = 0x0004,

        ACMeterX54 = 0x0008, //Ток переменного тока
        ACVoltageMeterX55 = 0x0010, //Напряжение переменного тока
        /// <summary>
        /// Combined mask for devices that measure both AC current and AC voltage.
        /// </summary>
        DeviceX54X55 = ACMeterX54 | ACVoltageMeterX55,

        DCMeterX56 = 0x0020, //Ток постоянного тока
        DCVoltageMeterX57 = 0x0040, //Напряжение постоянного тока
        /// <summary>
        /// Combined mask for devices that measure both DC current and DC voltage.
        /// </summary>
        DeviceX56X57 = DCMeterX56 | DCVoltageMeterX57,

        ACFrequencyMeterX58 = 0x0080, //Частота переменного тока
    }
}
