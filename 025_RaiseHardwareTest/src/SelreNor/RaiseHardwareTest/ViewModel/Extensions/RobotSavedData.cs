#region Using Directives


using Ralsavel.ObjectModel;

using SelreNor.Raise.Hardware;
using SelreNor.Raise.Measures;

#endregion

namespace SelreNor.RaiseHardwareTest.ViewModel.Extensions
{
	/// <summary>
	/// Представляет сохранённые данные для выполнения действий с роботом.
	/// </summary>
	internal sealed class RobotSavedData : Singleton<RobotSavedData>
	{
		#region Constructors

		/// <summary>
		/// Private so the only instance is the one made through Singleton; starts from the same
		/// defaults ResetData restores.
		/// </summary>
		private RobotSavedData()
		{
			ResetData();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Возвращает или задает дистанцию, на которую нужно переместить робота
		/// </summary>
		public Distance? MoveForwardDistance { get; set; }

		/// <summary>
		/// Возвращает или задает угол, на который нужно повернуть робота
		/// </summary>
		public Angle RotateAngle { get; set; }

		/// <summary>
		/// Возвращает или задает тип вращения
		/// </summary>
		public RotationDirection RotateDirection { get; set; }

		#endregion

		#region Fields

		/// <summary>
		/// Guards ResetData so the three fields are reset together; the property setters themselves
		/// do not take this lock.
		/// </summary>
		private readonly object syncObject = new object();

		#endregion

		#region Methods

		/// <summary>
		/// Сбрасывает сохранённые данные до значений по умолчанию.
		/// </summary>
		public void ResetData()
		{
			lock(syncObject)
			{
				// null means no distance has been chosen yet, unlike a zero distance.
				MoveForwardDistance = null;
				RotateAngle = Angle.Unknown;
				RotateDirection = RotationDirection.Clockwise;
			}
		}

		#endregion
	}
}
