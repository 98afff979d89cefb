using Ralsavel.ObjectModel;
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Measures
{
    // Потомок класса для работы с часами.
    internal sealed class HourTimeMeasure :
        TimeRelativeToSecondMeasure<HourTimeMeasure>
    {
        /// <summary>
        /// This is 1/3600, the hour share of one second; keep it in step with SecondsInHour.
        /// </summary>
        private const double hoursInSecond = .0002777777777777778;

        // Количество секунд в часе.
        public const double SecondsInHour = 3600;

        // Закрытый конструктор.
        private HourTimeMeasure()
            : base(hoursInSecond)
        {
        }

        // Наименование.
        public override string Name
        {
            get { return Resources.Time_Name_Hour; }
        }

        // Краткое наименование.
        public override string ShortName
        {
            get { return Resources.Time_ShortName_Hour; }
        }
    }
}
