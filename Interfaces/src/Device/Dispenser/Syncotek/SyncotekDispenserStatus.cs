using System;

namespace Interfaces.Device.Dispenser.Syncotek {

    /// <summary>
    /// Bit flags that can be combined, so test them with a bitwise AND, not with equality.
    /// </summary>
    [Flags]
    public enum SyncotekDispenserStatus
    {
        /// <summary>
        /// None means no flag is set.
        /// </summary>
        None = 0,

        CardInClientSection = 0x00000001,

        /// <summary>
        /// Индикатор того, что на передней стороне коробки есть карта
        /// </summary>
        CardInFrontSideOfBox = 0x00000002,

        /// <summary>
        /// Индикатор того, что на задней стороне коробки есть карта
        /// </summary>
        CardInBackSideOfBox = 0x00000004,

        /// <summary>
        /// Индикатор того, что коробка пуста
        /// </summary>
        CardboxEmpty = 0x00000008,

        /// <summary>
        /// Флаг индикации низкого уровня карт в коробке
        /// </summary>
        CardboxLow = 0x00000010,

        /// <summary>
        /// Индикатор "замятия" карты либо "застревания" ее на дорожке. 
        /// </summary>
        CardJammed = 0x00000020,
        /// <summary>
        /// 0x80 is skipped: Error follows RetainError at 0x100.
        /// </summary>
        CardOverlapped = 0x00000040,

        /// <summary>
        /// Индикатор ошибки отправки карты в сборник.
        /// </summary>
        RetainError = 0x00000100,
        /// <summary>
        /// General error bit, apart from RetainError.
        /// </summary>
        Error = 0x00000200,

        /// <summary>
        /// Флаг индикации того, что устройство выполняет операцию отправки карты в сборник.
        /// </summary>
        InRetaining = 0x00000400,

        /// <summary>
        /// Флаг индикации того, что устройство выполняет операцию выпадания карты.
        /// </summary>
        InDispensing = 0x00000800,

        /// <summary>
        /// Флаг индикации заполнения сборника карт
        /// </summary>
        RetainbinFull = 0x00001000
    }
}
