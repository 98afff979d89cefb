using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Позволяет получать доступ к настройки измерений.
    /// </summary>
    [ContractClass(typeof(ISettingMeasuresContract))]
    public interface ISettingMeasures
    {
        /// <summary>
        /// Возвращает измерения <see cref="IDistanceMeasure" /> расстояния.
        /// </summary>
        /// <value>
        /// Измерения <see cref="IDistanceMeasure" /> расстояния, заданные в данных настройках
        /// для текущего приложения. Никогда не является значением <see langword="null" />.
        /// </value>
        IDistanceMeasure DistanceMeasure { get; }

        /// <summary>
        /// Возвращает текст, сопровождающий значения расстояния в данных настройках.
        /// </summary>
        /// <value>
        /// Текст, сопровождающий значения, записанные в <see cref="DistanceMeasure" />.
        /// Никогда не является значением <see langword="null" />.
        /// </value>
        String DistanceMeasureText { get; }

        /// <summary>
        /// Возвращает измерения <see cref="IAngleMeasure" /> углов.
        /// </summary>
        /// <value>
        /// Измерения <see cref="IAngleMeasure" /> углов, заданные в данных настройках
        /// для текущего приложения. Никогда не является значением <see langword="null" />.
        /// </value>
        IAngleMeasure AngleMeasure { get; }

        /// <summary>
        /// Возвращает текст, сопровождающий значения углов в данных настройках.
        /// </summary>
        /// <value>
        /// Текст, сопровождающий значения, записанные в <see cref="AngleMeasure" />.
        /// Никогда не является значением <see langword="null" />.
        /// </value>
        String AngleMeasureText { get; }

        /// <summary>
        /// Возвращает формат текста для углов в данных настройках.
        /// </summary>
        /// <value>
        /// Формат текста типа <see cref="String" />, обозначающий формат;
        /// значений углов в данных настройках. Никогда не является значением <see langword="null" />.
        /// </value>
        String AngleTextFormat { get; }

        /// <summary>
        /// Возвращает измерения <see cref="ITimeMeasure" /> времени.
        /// </summary>
        /// <value>
        /// Измерения <see cref="ITimeMeasure" /> времени, заданные в данных настройках
        /// для текущего приложения. Никогда не является значением <see langword="null" />.
        /// </value>
        ITimeMeasure TimeMeasure { get; }

        /// <summary>
        /// Возвращает текст, сопровождающий значения времени в данных настройках.
        /// </summary>
        /// <value>
        /// Текст, сопровождающий значения, записанные в <see cref="TimeMeasure" />.
        /// Никогда не является значением <see langword="null" />.
        /// </value>
        String TimeMeasureText { get; }

        /// <summary>
        /// Возвращает формат строки значений угла.
        /// </summary>
        /// <value>
        /// Формат строки типа <see cref="String" />, обоначающий формат;
        /// строки значения угла. Никогда не является значением <see langword="null" />.
        /// </value>
        String AngleMeasureFormatString { get; }
    }
}
