using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Класс, описывающий базовую операцию определения уровня достоверности
	/// </summary>
	public abstract class ConfidenceStrategyBase : Strategy
	{
		protected abstract ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2);

		/// <summary>
		/// Both inputs are normalized before the subclass combines them, and the result is
		/// normalized again, so an override may return out-of-range factors and still yield a valid
		/// value.
		/// </summary>
		protected ConfidenceFactor GetResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			ConfidenceFactor confidenceFactor1 = Knowledge.GetValidConfidenceFactor(cf1);
			ConfidenceFactor confidenceFactor2 = Knowledge.GetValidConfidenceFactor(cf2);

			ConfidenceFactor resultConfidenceFactor = getResult(confidenceFactor1, confidenceFactor2);

			return Knowledge.GetValidConfidenceFactor(resultConfidenceFactor);
		}

		/// <summary>
		/// Создает экземпляр класса операции определения уровня достоверности
		/// </summary>
		/// <param name="name">Имя операции</param>
		protected ConfidenceStrategyBase(string name)
            : base(name) {}
	}
}
