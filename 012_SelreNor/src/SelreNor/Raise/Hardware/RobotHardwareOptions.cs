using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using SelreNor.Raise.Hardware.Rules;
using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Hardware
{
    // Этот тип позволяет хранить настройки конфигурации, использующиеся
    // для задания настроек различных роботов, а также различных аппаратных
    // платформ.
    [XmlType("HardwareOptions")]
    [Serializable]
    public sealed class RobotHardwareOptions :
        IRobotHardwareOptions
    {
        private byte comPort;
        private Distance obstacleDistance;
        private Distance wheelRunDistance;
        private float wheelBalance;
        private ushort leftTurnTacho;
        private ushort rightTurnTacho;
        private sbyte supposedPower;
        private Time obstacleDetectionTime;
        private Time wheelRunTime;
        private Time leftTurnTime;
        private Time rightTurnTime;

        // Стандартные настройки конфигурации.
        public static readonly IRobotHardwareOptions Default;

        // Конструктор, использующий объект конфигурации
        // в качестве источника.
        public RobotHardwareOptions(IRobotHardwareOptions options)
        {
            // Only null is rejected; the copied values are not checked again, so this copy holds
            // whatever the source held.
            if (options == null)
                throw new ArgumentNullException("options");

            comPort = options.ComPort;
            obstacleDistance = options.ObstacleDistance;
            wheelRunDistance = options.WheelRunDistance;
            wheelBalance = options.WheelBalance;
            leftTurnTacho = options.LeftTurnTacho;
            rightTurnTacho = options.RightTurnTacho;
            supposedPower = options.SupposedPower;
            obstacleDetectionTime = options.ObstacleDetectionTime;
            wheelRunTime = options.WheelRunTime;
            leftTurnTime = options.LeftTurnTime;
            rightTurnTime = options.RightTurnTime;
        }

        // Конструктор, принимающий аргументы для дальнейшей передачи во
        // внутренние свойства.
        public RobotHardwareOptions(
            byte comPort,             // COM-порт для подключения.
            Distance obstacleDistance, // Критическая дистанция до препятствия.
            Distance wheelRunDistance, // Дистанция, которую проезжает робот за полный оборот колеса.
            float wheelBalance,        // Баланс мощности левого и правого колеса.
            ushort leftTurnTacho,      // Тахометрическое значение поворота налево.
            ushort rightTurnTacho,     // Тахометрическое значение поворота направо.
            sbyte supposedPower,       // Предполагаемая мощность.
            Time obstacleDetectionTime, // Время, затрачиваемое на обнаружение препятствия.
            Time wheelRunTime,          // Время, затрачиваемое на проезд дистанции полного оборота при предполагаемой мощности.
            Time leftTurnTime,          // Время, затрачиваемое на поворот налево.
            Time rightTurnTime)         // Время, затрачиваемое на поворот направо.
        {
            // Проверка аргументов.
            if (!RobotHardwareOptionsRules.ComPortIsValid(comPort))
                throw new ArgumentException("comPort");
            // All checks run before any field is assigned, so a failed argument leaves no
            // half-built object.
            if (!RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance))
                throw new ArgumentException("obstacleDistance");
            if (!RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance))
                throw new ArgumentException("wheelRunDistance");
            if (!RobotHardwareOptionsRules.BalanceIsValid(wheelBalance))
                throw new ArgumentException("wheelBalance");
            if (!RobotHardwareOptionsRules.TachoIsValid(leftTurnTacho))
                throw new ArgumentException("leftTurnTacho");
            if (!RobotHardwareOptionsRules.TachoIsValid(rightTurnTacho))
                throw new ArgumentException("rightTurnTacho");
            if (!RobotHardwareOptionsRules.PowerIsValid(supposedPower))
                throw new ArgumentException("supposedPower");
            if (!RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime))
                throw new ArgumentException("obstacleDetectionTime");
            if (!RobotHardwareOptionsRules.TimeIsValid(wheelRunTime))
                throw new ArgumentException("wheelRunTime");
            if (!RobotHardwareOptionsRules.TimeIsValid(leftTurnTime))
                throw new ArgumentException("leftTurnTime");
            if (!RobotHardwareOptionsRules.TimeIsValid(rightTurnTime))
                throw new ArgumentException("rightTurnTime");

            // Инициализация внутренних значений.
            this.comPort = comPort;
            this.obstacleDistance = obstacleDistance;
            this.wheelRunDistance = wheelRunDistance;
            this.wheelBalance = wheelBalance;
            this.leftTurnTacho = leftTurnTacho;
            this.rightTurnTacho = rightTurnTacho;
            this.supposedPower = supposedPower;
            this.obstacleDetectionTime = obstacleDetectionTime;
            this.wheelRunTime = wheelRunTime;
            this.leftTurnTime = leftTurnTime;
            this.rightTurnTime = rightTurnTime;
        }

        // Конструктор по умолчанию.
        public RobotHardwareOptions() : this(Default) { }

        // Статический конструктор.
        static RobotHardwareOptions()
        {
            // Default must be assigned before the parameterless constructor runs, because that
            // constructor copies from it.
            var defaultOptions = new RobotHardwareOptions(
                // COM-порт
                1,
                // Критическая дистанция - 25 см
                Distance.DefineInCentimetre(25),
                // Дистанция на полный оборот колеса - 10.5 см
                Distance.DefineInCentimetre(10.5),
                // Баланс мощности колес
                1f,
                // Tacho поворота налево - 1850 единиц
                1850, 
                // Tacho поворота направо - 1850 единиц
                1850, 
                // Мощность - 50 из 100
                50, 
                // Время обнаружения препятствия - 500 мс
                Time.DefineInMilliseconds(500),
                // Время проезда полного оборота колеса - 500 мс
                Time.DefineInMilliseconds(500),
                // Время поворота налево - 1 с
                Time.DefineInMilliseconds(1000),
                // Время поворота направо - 1 с
                Time.DefineInMilliseconds(1000));
            // Default is a read-only wrapper, so callers cannot change the shared defaults through
            // it.
            Default = defaultOptions.AsReadOnly();
        }

        // Инвариантный метод класса.
        private void ObjectInvariant()
        {
        }

        // Возвращает копию настроек конфигурации с запретом записи.
        public IRobotHardwareOptions AsReadOnly()
        {
            // The wrapper reads through to this instance, so later changes made here still show
            // through it.
            Contract.Ensures(Contract.Result<IRobotHardwareOptions>() != null);

            return new ReadOnlyRobotHardwareOptions(this);
        }

        // Специальный метод проверки на равенство.
        public override bool Equals(Object obj)
        {
            // Any IRobotHardwareOptions compares by value, including a read-only wrapper over
            // equal settings.
            if (!(obj is IRobotHardwareOptions)) {
                return false;
            }

            return Equals((IRobotHardwareOptions)obj);
        }

        // Метод получения хэш-значения для объекта.
        public override int GetHashCode()
        {
            // Hashing goes through the same extension helper as equality, so equal options give
            // equal hashes.
            return IRobotHardwareOptionsExtensions.GetHashCode(this);
        }

        // Номер COM-порта для подключения устройства.
        [XmlElement]
        public byte ComPort {
            get { return comPort; }
            set {
                // Each setter checks with the same rule as the constructor and throws before
                // storing, so the old value stays on failure.
                if (!RobotHardwareOptionsRules.ComPortIsValid(value))
                    throw new ArgumentException("ComPort");
                comPort = value;
            }
        }

        // Дистанция, на которую не рекомендуется приближаться к препятствию.
        [XmlElement]
        public Distance ObstacleDistance {
            get { return obstacleDistance; }
            set {
                if (!RobotHardwareOptionsRules.DistanceIsValid(value))
                    throw new ArgumentException("ObstacleDistance");
                obstacleDistance = value;
            }
        }

        // Дистанция, проезжаемая роботом за полный оборот колеса.
        [XmlElement]
        public Distance WheelRunDistance {
            get { return wheelRunDistance; }
            set {
                if (!RobotHardwareOptionsRules.DistanceIsValid(value))
                    throw new ArgumentException("WheelRunDistance");
                wheelRunDistance = value;
            }
        }

        // Вычисленное соотношение мощности между левым и правым колесом, при котором
        // робот едет прямо со скоростью, соответствующей предполагаемой мощности.
        [XmlElement]
        public float WheelBalance {
            get { return wheelBalance; }
            set {
                if (!RobotHardwareOptionsRules.BalanceIsValid(value))
                    throw new ArgumentException("WheelBalance");
                wheelBalance = value;
            }
        }

        // Значение tacho поворота налево.
        [XmlElement]
        public ushort LeftTurnTacho {
            get { return leftTurnTacho; }
            set {
                if (!RobotHardwareOptionsRules.TachoIsValid(value))
                    throw new ArgumentException("LeftTurnTacho");
                leftTurnTacho = value;
            }
        }

        // Значение tacho поворота направо.
        [XmlElement]
        public ushort RightTurnTacho {
            get { return rightTurnTacho; }
            set {
                if (!RobotHardwareOptionsRules.TachoIsValid(value))
                    throw new ArgumentException("RightTurnTacho");
                rightTurnTacho = value;
            }
        }

        // Предполагаемая мощность.
        [XmlElement]
        public sbyte SupposedPower {
            get { return supposedPower; }
            set {
                if (!RobotHardwareOptionsRules.PowerIsValid(value))
                    throw new ArgumentException("SupposedPower");
                supposedPower = value;
            }
        }

        // Время, затрачиваемое на обнаружение препятствия.
        [XmlElement]
        public Time ObstacleDetectionTime {
            get { return obstacleDetectionTime; }
            set {
                if (!RobotHardwareOptionsRules.TimeIsValid(value))
                    throw new ArgumentException("ObstacleDetectionTime");
                obstacleDetectionTime = value;
            }
        }

        // Время, затрачиваемое на проезд расстояния, соответствующего полному
        // обороту колеса при предполагаемой мощности.
        [XmlElement]
        public Time WheelRunTime {
            get { return wheelRunTime; }
            set {
                if (!RobotHardwareOptionsRules.TimeIsValid(value))
                    throw new ArgumentException("WheelRunTime");
                wheelRunTime = value;
            }
        }

        // Время, затрачиваемое на поворот налево.
        [XmlElement]
        public Time LeftTurnTime {
            get { return leftTurnTime; }
            set {
                if (!RobotHardwareOptionsRules.TimeIsValid(value))
                    throw new ArgumentException("LeftTurnTime");
                leftTurnTime = value;
            }
        }

        // Время, затрачиваемое на поворот направо.
        [XmlElement]
        public Time RightTurnTime {
            get { return rightTurnTime; }
            set {
                if (!RobotHardwareOptionsRules.TimeIsValid(value))
                    throw new ArgumentException("RightTurnTime");
                rightTurnTime = value;
            }
        }

        // Проверка на равенство.
        public bool Equals(IRobotHardwareOptions other)
        {
            return IRobotHardwareOptionsExtensions.Equals(this, other);
        }
    }
}
