using System;

namespace SelreNor.Raise.Hardware
{
    // Внутренний класс, обеспечивающий запрет записи для настроек
    // конфигурации аппаратной платформы и робота.
    internal sealed class ReadOnlyRobotHardwareOptions :
        IRobotHardwareOptions
    {
        private readonly IRobotHardwareOptions options;

        // Конструктор.
        public ReadOnlyRobotHardwareOptions(IRobotHardwareOptions options)
        {
            // No copy is taken and null is not rejected; every getter reads the wrapped object on
            // each call.
            this.options = options;
        }

        // Специальный метод проверки на равенство.
        public override bool Equals(Object obj)
        {
            if (!(obj is IRobotHardwareOptions)) {
                return false;
            }

            return Equals((IRobotHardwareOptions)obj);
        }

        // Метод получения хэш-значения для объекта.
        public override int GetHashCode()
        {
            // The hash comes from the wrapped object so a wrapper and its source hash the same.
            return options.GetHashCode();
        }

        // Номер COM-порта для подключения устройства.
        public byte ComPort {
            get { return options.ComPort; }
        }

        // Дистанция, на которую не рекомендуется приближаться к препятствию.
        public SelreNor.Raise.Measures.Distance ObstacleDistance {
            get { return options.ObstacleDistance; }
        }

        // Дистанция, проезжаемая роботом за полный оборот колеса.
        public SelreNor.Raise.Measures.Distance WheelRunDistance {
            get { return options.WheelRunDistance; }
        }

        // Вычисленное соотношение мощности между левым и правым колесом,
        // при котором робот едет прямо со скоростью, соответствующей
        // предполагаемой мощности.
        public float WheelBalance {
            get { return options.WheelBalance; }
        }

        // Значение tacho поворота налево.
        public ushort LeftTurnTacho {
            get { return options.LeftTurnTacho; }
        }

        // Значение tacho поворота направо.
        public ushort RightTurnTacho {
            get { return options.RightTurnTacho; }
        }

        // Предполагаемая мощность.
        public sbyte SupposedPower {
            get { return options.SupposedPower; }
        }

        // Время, затрачиваемое на обнаружение препятствия.
        public SelreNor.Raise.Measures.Time ObstacleDetectionTime {
            get { return options.ObstacleDetectionTime; }
        }

        // Время, затрачиваемое на проезд расстояния, соответствующего полному
        // обороту колеса при предполагаемой мощности.
        public SelreNor.Raise.Measures.Time WheelRunTime {
            get { return options.WheelRunTime; }
        }

        // Время, затрачиваемое на поворот налево.
        public SelreNor.Raise.Measures.Time LeftTurnTime {
            get { return options.LeftTurnTime; }
        }

        // Время, затрачиваемое на поворот направо.
        public SelreNor.Raise.Measures.Time RightTurnTime {
            get { return options.RightTurnTime; }
        }

        // Проверка на равенство.
        public bool Equals(IRobotHardwareOptions other)
        {
            // The comparison uses the wrapped object, keeping equality symmetric with
            // RobotHardwareOptions.
            return IRobotHardwareOptionsExtensions.Equals(options, other);
        }
    }
}
