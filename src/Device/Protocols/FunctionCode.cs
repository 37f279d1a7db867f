namespace Scanner.Device.Protocols
{
    /// <summary>
    /// Коды функций протокола MODBUS
    /// </summary>
    public enum FunctionCode : byte
    {
        ReadCoilStatus = 0x01,
        ReadInputStatus = 0x02,
        ReadHoldingRegisters = 0x03,
        ReadInputRegisters = 0x04,
        ForceSingleCoil = 0x05,
        PresetSingleRegister = 0x06,
        GetSetSerialNumber = 0x64,
        LoadConfigurationFromTheFlashMemOfTheModuleToRAM = 0x65,
        // Команда DEV_INFO из таблицы 11 Руководства по эксплуатации
        ReadStatusInformation = 0x66,
    }
}
