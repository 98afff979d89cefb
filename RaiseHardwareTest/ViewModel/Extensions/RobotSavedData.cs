using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Measures;

namespace RaiseHardwareTest.ViewModel.Extensions
{
    sealed class RobotSavedData : Singleton<RobotSavedData>
    {
        /// <summary>
        /// A private constructor means instances are created only through Singleton; the defaults
        /// are applied at once.
        /// </summary>
        private RobotSavedData()
        {
            ResetData();
        }

        #region Fields

        private readonly object syncObject = new object();
        #endregion

        #region Properties

        /// <summary>
        /// Дистанция, на которую можно переместиться вперед с помощью команды MoveForward.
        /// </summary>
        public Distance? MoveForwardDistance { get; set; }
        /// <summary>
        /// Угол поворота, на который можно повернуться с помощью команды RotateRight или RotateLeft.
        /// </summary>
        public Angle RotateAngle { get; set; }
        /// <summary>
        /// Направление поворота.
        /// </summary>
        public RotationDirection RotateDirection { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Сбрасывает сохраненные данные по умолчанию.
        /// </summary>
        public void ResetData()
        {
            // The lock covers only the reset; the auto-property setters take no lock.
            lock (this.syncObject)
            {
                // Null means that no forward distance has been saved yet.
                this.MoveForwardDistance = null;
                // Angle.Unknown marks a rotation angle that has not been set.
                this.RotateAngle = Angle.Unknown;
                this.RotateDirection = RotationDirection.Right;
            }
        }
        #endregion
    }
}
