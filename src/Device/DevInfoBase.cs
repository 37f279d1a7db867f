namespace Scanner.Device
{
    /// <summary>
    /// Базовый класс устройства, содержащий поля, общие для всех устройств:
    /// номер устройства, позиция десятичной точки, номинальное сопротивление и цена разряда.
    /// </summary>
    public class DevInfoBase
    {
        /// <summary>
        /// Сетевой номер устройства
        /// </summary>
        public byte DeviceNumber { get; set; }
        
        /// <summary>
        /// Позиция десятичной точки
        /// </summary>
        public byte PointPosition { get; set; }

        /// <summary>
        /// Номинальное сопротивление RS
        /// </summary>
        public short RSNominalValue { get; set; }

        /// <summary>
        /// Цена 4-го разряда чувствительности
        /// </summary>
        public double? DisplaySensitivityValue { get; set; }
    }
}
