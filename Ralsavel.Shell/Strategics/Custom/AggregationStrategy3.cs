using System;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell;
using Ralsavel.Shell.GlobalContext;
using Ralsavel.Shell.Strategics;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell.Strategics.Custom
{
	/// <summary>
	/// Стратегия нечеткого агрегирования. Следующей формулой определяется обновленное значение факторов уверенности метазначения <see cref="MetaVariable"/>
	/// определенной переменной с учетом уже имеющегося значения <see cref="Variable.Confidence"/> в этой переменной cf1 и нового значения cf2:<para/>
	/// (MAX(cf1,cf2) + cf1+cf2-cf1*cf2/FullPrecisionFactor)/2<para/>
	/// Используется имя стратегии "Strategy3".
	/// </summary>
	public sealed class AggregationStrategy3 : AggregationStrategy
	{
		/// <summary>
		/// Имя стратегии, которое может быть указано в метаданных переменной <see cref="MetaTags.StatementAggregationStrategy"/> для указания на данный экземпляр.
		/// </summary>
		public const String StrategyName = "Strategy3";

		/// <summary>
		/// Конструктор присваивает новый экземпляр стратегии.
		/// </summary>
		public AggregationStrategy3()
			: base(StrategyName)
		{
		}

		/// <summary>
		/// Представляет обновление факторов уверенности: преобразует исходное значение cf1 и новое значение cf2 по следующей формуле:<para/>
		/// (MAX(cf1,cf2) + cf1+cf2-cf1*cf2/FullPrecisionFactor)/2.
		/// </summary>
		/// <param name="cf1">Первый аргумент, фактор уверенности первоначального метазначения переменной, комбинируемого с новым.</param>
		/// <param name="cf2">Второй аргумент, новый фактор уверенности, комбинируемый с первоначальным метазначением переменной.</param>
		protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			// The arithmetic is done on the mutable form, and the division applies to mcf1 * mcf2
			// only. Example with FullPrecisionFactor 100, cf1 60 and cf2 40: max is 60, then 60 +
			// 40 - 2400 / 100 = 76, and the result is (60 + 76) / 2 = 68.
			ConfidenceFactorMutable mcf1 = cf1.GetMutableObject();
			ConfidenceFactorMutable mcf2 = cf2.GetMutableObject();
			ConfidenceFactor globalFullPrecisionFactor = ConfidenceFactorGlobalContext.FullPrecisionFactor;
			ConfidenceFactorMutable fullPrecisionFactor = globalFullPrecisionFactor.GetMutableObject();

			return (ConfidenceFactor)((ConfidenceFactor.Max(cf1, cf2).GetMutableObject() + (mcf1 + mcf2 - mcf1 * mcf2 / fullPrecisionFactor)) / (ConfidenceFactorMutable)2d);
		}
	}
}
