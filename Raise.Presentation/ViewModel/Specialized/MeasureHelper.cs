using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
	/// <summary>
	/// Статический вспомогательный класс для работы с единицами измерения расстояний, времени и углов.
	/// </summary>
	public static class MeasureHelper
	{
		#region Свойства приложения.
		/// <summary>
		/// Единица измерения расстояния, используемая по умолчанию.
		/// </summary>
		/// <value>
		/// Единица измерения расстояния, используемая по умолчанию.
		/// </value>
		public static readonly IDistanceMeasure DefaultDistanceMeasure = DistanceMeasures.Centimetre;
		/// <summary>
		/// Keys are the identifiers callers store and pass back; lookups go both ways, so each key
		/// and each unit must appear only once. An unknown key or unit yields null rather than an
		/// exception.
		/// </summary>
		[Immutable]
		private static readonly InternalMeasureDictionary<IDistanceMeasure> distanceMeasures = new InternalMeasureDictionary<IDistanceMeasure>(
			new KeyValuePair<string, IDistanceMeasure>("Metre", DistanceMeasures.Metre),
			new KeyValuePair<string, IDistanceMeasure>("Decimetre", DistanceMeasures.Decimetre),
			new KeyValuePair<string, IDistanceMeasure>("Centimetre", DistanceMeasures.Centimetre),
			new KeyValuePair<string, IDistanceMeasure>("Millimetre", DistanceMeasures.Millimetre),
			new KeyValuePair<string, IDistanceMeasure>("Inch", DistanceMeasures.Inch)
		);

		/// <summary>
		/// Единица измерения времени, используемая по умолчанию.
		/// </summary>
		/// <value>
		/// Единица измерения времени, используемая по умолчанию.
		/// </value>
		public static readonly ITimeMeasure DefaultTimeMeasure = TimeMeasures.Millisecond;
		/// <summary>
		/// Same two-way table for time units. GetSettingMeasures falls back to DefaultTimeMeasure
		/// when a key is missing here.
		/// </summary>
		[Immutable]
		private static readonly InternalMeasureDictionary<ITimeMeasure> timeMeasures = new InternalMeasureDictionary<ITimeMeasure>(
			new KeyValuePair<string, ITimeMeasure>("Hour", TimeMeasures.Hour),
			new KeyValuePair<string, ITimeMeasure>("Minute", TimeMeasures.Minute),
			new KeyValuePair<string, ITimeMeasure>("Second", TimeMeasures.Second),
			new KeyValuePair<string, ITimeMeasure>("Millisecond", TimeMeasures.Millisecond)
		);
		
		/// <summary>
		/// Единица измерения угла, используемая по умолчанию.
		/// </summary>
		/// <value>
		/// Единица измерения угла, используемая по умолчанию.
		/// </value>
		public static readonly IAngleMeasure DefaultAngleMeasure = AngleMeasures.Degree;
		/// <summary>
		/// Only these two angle units are known. Every table below is keyed by the identifiers
		/// registered here.
		/// </summary>
		[Immutable]
		private static readonly InternalMeasureDictionary<IAngleMeasure> angleMeasures = new InternalMeasureDictionary<IAngleMeasure>(
			new KeyValuePair<string, IAngleMeasure>("Radian", AngleMeasures.Radian),
			new KeyValuePair<string, IAngleMeasure>("Degree", AngleMeasures.Degree)
		);
		/// <summary>
		/// Order matters: the Zip calls below pair these keys by position, Radian first and Degree
		/// second.
		/// </summary>
		[Immutable]
		private static readonly IEnumerable<string> angleMeasureKeys = new[] { GetAngleMeasureKey(AngleMeasures.Radian), GetAngleMeasureKey(AngleMeasures.Degree) };
		/// <summary>
		/// Radian is paired with "F1" and Degree with "F0". For example, 1.5708 rad shows as "1.6"
		/// and 90.4° shows as "90". Zip stops at the shorter sequence, so adding an angle unit
		/// without adding a format silently leaves it out of this table.
		/// </summary>
		[Immutable]
		private static readonly IDictionary<string, string> angleTextFormats = angleMeasureKeys.Zip(new[] { "F1", "F0" }, (m, f) => new { Measure = m, TextFormat = f })
			.ToDictionary(x => x.Measure, v => v.TextFormat);
		/// <summary>
		/// Radian is paired with " {0}" (leading space) and Degree with "{0}". Each string must
		/// keep "{0}" so the formatted number can be inserted. Zip truncates here too, as above.
		/// </summary>
		[Immutable]
		private static readonly IDictionary<string, string> angleMeasureFormatStrings = angleMeasureKeys.Zip(new[] { " {0}", "{0}" }, (m, f) => new { Measure = m, FormatString = f })
			.ToDictionary(x => x.Measure, v => v.FormatString);
		#endregion Свойства приложения.

		#region Методы для работы с единицами измерения.
		#region Методы для работы с единицами расстояния.
		/// <summary>
		/// Возвращает ассоциированную с идентификатором единицу измерения расстояния.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measureKey">
		/// Идентификатор единицы измерения расстояния.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Единица измерения расстояния, ассоциированная с идентификатором.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static IDistanceMeasure GetDistanceMeasure(string measureKey)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }

			// An unrecognised key returns null; callers such as GetSettingMeasures replace it with
			// the default unit.
			return distanceMeasures.GetValueOrDefault(measureKey);
		}
		
		/// <summary>
		/// Возвращает ассоциированный с единицей измерения расстояния идентификатор.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measure">
		/// Единица измерения расстояния.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Идентификатор единицы измерения расстояния.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static string GetDistanceMeasureKey(IDistanceMeasure measure)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }

			// A unit that is not in the table yields null, not an exception.
			return distanceMeasures.GetKeyOrDefault(measure);
		}

		/// <summary>
		/// Возвращает коллекцию поддерживаемых единиц измерения расстояния.
		/// </summary>
		/// <value>
		/// Коллекция поддерживаемых единиц измерения расстояния.
		/// </value>
		public static IEnumerable<IDistanceMeasure> SupportedDistanceMeasures
		{
			[Pure]
			get { return distanceMeasures.GetReadOnlyValues(); }
		}
		
		/// <summary>
		/// Возвращает коллекцию идентификаторов поддерживаемых единиц измерения расстояния.
		/// </summary>
		/// <value>
		/// Коллекция идентификаторов поддерживаемых единиц измерения расстояния.
		/// </value>
		public static IEnumerable<string> SupportedDistanceMeasureKeys
		{
			[Pure]
			get { return distanceMeasures.GetReadOnlyKeys(); }
		}
		#endregion Методы для работы с единицами расстояния.

		#region Методы для работы с единицами времени.
		/// <summary>
		/// Возвращает ассоциированную с идентификатором единицу измерения времени.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measureKey">
		/// Идентификатор единицы измерения времени.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Единица измерения времени, ассоциированная с идентификатором.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static ITimeMeasure GetTimeMeasure(string measureKey)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }

			// Returns null for an unknown key, as for distances.
			return timeMeasures.GetValueOrDefault(measureKey);
		}
		
		/// <summary>
		/// Возвращает ассоциированный с единицей измерения времени идентификатор.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measure">
		/// Единица измерения времени.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Идентификатор единицы измерения времени.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static string GetTimeMeasureKey(ITimeMeasure measure)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }

			return timeMeasures.GetKeyOrDefault(measure);
		}

		/// <summary>
		/// Возвращает коллекцию поддерживаемых единиц измерения времени.
		/// </summary>
		/// <value>
		/// Коллекция поддерживаемых единиц измерения времени.
		/// </value>
		public static IEnumerable<ITimeMeasure> SupportedTimeMeasures
		{
			[Pure]
			get { return timeMeasures.GetReadOnlyValues(); }
		}
		
		/// <summary>
		/// Возвращает коллекцию идентификаторов поддерживаемых единиц измерения времени.
		/// </summary>
		/// <value>
		/// Коллекция идентификаторов поддерживаемых единиц измерения времени.
		/// </value>
		public static IEnumerable<string> SupportedTimeMeasureKeys
		{
			[Pure]
			get { return timeMeasures.GetReadOnlyKeys(); }
		}
		#endregion Методы для работы с единицами времени.

		#region Методы для работы с единицами углов.
		/// <summary>
		/// Возвращает ассоциированную с идентификатором единицу измерения угла.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measureKey">
		/// Идентификатор единицы измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Единица измерения угла, ассоциированная с идентификатором.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static IAngleMeasure GetAngleMeasure(string measureKey)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }

			// Returns null for an unknown key; the format lookups rely on this to return null in
			// turn.
			return angleMeasures.GetValueOrDefault(measureKey);
		}
		
		/// <summary>
		/// Возвращает ассоциированный с единицей измерения угла идентификатор.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </summary>
		/// <param name="measure">
		/// Единица измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Идентификатор единицы измерения угла.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static string GetAngleMeasureKey(IAngleMeasure measure)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }

			return angleMeasures.GetKeyOrDefault(measure);
		}

		/// <summary>
		/// Возвращает коллекцию поддерживаемых единиц измерения углов.
		/// </summary>
		/// <value>
		/// Коллекция поддерживаемых единиц измерения углов.
		/// </value>
		public static IEnumerable<IAngleMeasure> SupportedAngleMeasures
		{
			[Pure]
			get { return angleMeasures.GetReadOnlyValues(); }
		}
		
		/// <summary>
		/// Возвращает коллекцию идентификаторов поддерживаемых единиц измерения углов.
		/// </summary>
		/// <value>
		/// Коллекция идентификаторов поддерживаемых единиц измерения углов.
		/// </value>
		public static IEnumerable<string> SupportedAngleMeasureKeys
		{
			[Pure]
			get { return angleMeasures.GetReadOnlyKeys(); }
		}
		#endregion Методы для работы с единицами углов.
		#endregion Методы для работы с единицами измерения.

		#region Внутренние методы.
		/// <summary>
		/// Shared lookup for the angle format tables. A key that is not present gives null instead
		/// of KeyNotFoundException.
		/// </summary>
		[Pure]
		private static string getAngleValue(string measureKey, IDictionary<string, string> measureDictionary)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }
			if (measureDictionary == null) { throw new ArgumentNullException("measureDictionary"); }

			return !measureDictionary.ContainsKey(measureKey) ? null : measureDictionary[measureKey];
		}

		/// <summary>
		/// First maps the unit to its key. An unregistered unit stops here with null, so the table
		/// is never queried with a null key.
		/// </summary>
		[Pure]
		private static string getAngleValue(IAngleMeasure measure, IDictionary<string, string> measureDictionary)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }
			if (measureDictionary == null) { throw new ArgumentNullException("measureDictionary"); }

			string key = GetAngleMeasureKey(measure);
			return key == null ? null : getAngleValue(key, measureDictionary);
		}
		#endregion Внутренние методы.

		/// <summary>
		/// Возвращает строку формата текстового представления величины угла,
		/// ассоциированную с заданным идентификатором единицы измерения. Формат указывается для класса
		/// <see cref="System.Double"/> для метода <see langword="ToString(string)"/>.
		/// </summary>
		/// <param name="measureKey">
		/// Идентификатор единицы измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Строка формата текстового представления величины угла, ассоциированная с заданным идентификатором единицы измерения.
		/// Возвращает <see langword="null"/>, если идентификатор единицы измерения не распознан.
		/// </returns>
		[Pure]
		public static string GetAngleTextFormat(string measureKey)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }

			return getAngleValue(measureKey, angleTextFormats);
		}

		/// <summary>
		/// Возвращает строку формата текстового представления величины угла,
		/// ассоциированную с заданной единицей измерения. Формат указывается для класса
		/// <see cref="System.Double"/> для метода <see langword="ToString(string)"/>.
		/// </summary>
		/// <param name="measure">
		/// Единица измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Строка формата текстового представления величины угла, ассоциированная с заданной единицей измерения.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static string GetAngleTextFormat(IAngleMeasure measure)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }

			return getAngleValue(measure, angleTextFormats);
		}

		/// <summary>
		/// Возвращает строку формата измерения угла, ассоциированную с заданным идентификатором единицы измерения.
		/// </summary>
		/// <remarks>
		/// Формат включает подстроку "{0}", которая соответствует текстовому представлению величины угла в заданном формате.
		/// Подстрока "{0}" обязательно включается для корректного отображения.
		/// </remarks>
		/// <param name="measureKey">
		/// Идентификатор единицы измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Строка формата измерения угла, ассоциированная с заданным идентификатором единицы измерения.
		/// Возвращает <see langword="null"/>, если идентификатор единицы измерения не распознан.
		/// </returns>
		[Pure]
		public static string GetAngleMeasureFormatString(string measureKey)
		{
			if (measureKey == null) { throw new ArgumentNullException("measureKey"); }

			return getAngleValue(measureKey, angleMeasureFormatStrings);
		}

		/// <summary>
		/// Возвращает строку формата измерения угла, ассоциированную с заданной единицей измерения.
		/// </summary>
		/// <remarks>
		/// Формат включает подстроку "{0}", которая соответствует текстовому представлению величины угла в заданном формате.
		/// Подстрока "{0}" обязательно включается для корректного отображения.
		/// </remarks>
		/// <param name="measure">
		/// Единица измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="measure"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Строка формата измерения угла, ассоциированная с заданной единицей измерения.
		/// Возвращает <see langword="null"/>, если единица измерения не распознана.
		/// </returns>
		[Pure]
		public static string GetAngleMeasureFormatString(IAngleMeasure measure)
		{
			if (measure == null) { throw new ArgumentNullException("measure"); }

			return getAngleValue(measure, angleMeasureFormatStrings);
		}

		/// <summary>
		/// Возвращает установочные единицы измерения, соответствующие заданным идентификаторам единиц измерения.
		/// Нераспознанные единицы измерения заменяются единицами измерения по умолчанию.
		/// </summary>
		/// <param name="distanceMeasureKey">
		/// Идентификатор единицы измерения расстояния.
		/// </param>
		/// <param name="timeMeasureKey">
		/// Идентификатор единицы измерения времени.
		/// </param>
		/// <param name="angleMeasureKey">
		/// Идентификатор единицы измерения угла.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="distanceMeasureKey"/> is <see langword="null"/>.
		/// <para>-or-</para>
		/// <paramref name="timeMeasureKey"/> is <see langword="null"/>.
		/// <para>-or-</para>
		/// <paramref name="angleMeasureKey"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Установочные единицы измерения, соответствующие заданным идентификаторам единиц измерения.
		/// </returns>
		[Pure]
		public static ISettingMeasures GetSettingMeasures(string distanceMeasureKey, string timeMeasureKey, string angleMeasureKey)
		{
			if (distanceMeasureKey == null) { throw new ArgumentNullException("distanceMeasureKey"); }
			if (timeMeasureKey == null) { throw new ArgumentNullException("timeMeasureKey"); }
			if (angleMeasureKey == null) { throw new ArgumentNullException("angleMeasureKey"); }
			// The result is never null, because every unit falls back to its default.
			Contract.Ensures(Contract.Result<ISettingMeasures>() != null);

			// An unrecognised key is not an error here. Each missing unit is replaced by its
			// Default* value, for example an unknown distance key becomes Centimetre.
			var measures = new SettingMeasures()
			{
				DistanceMeasure = GetDistanceMeasure(distanceMeasureKey) ?? DefaultDistanceMeasure,
				TimeMeasure = GetTimeMeasure(timeMeasureKey) ?? DefaultTimeMeasure,
				AngleMeasure = GetAngleMeasure(angleMeasureKey) ?? DefaultAngleMeasure
			};
			// This must run after AngleMeasure is resolved. The format fields come from the final
			// unit, so a defaulted angle still receives a matching format.
			measures.AngleTextFormat = GetAngleTextFormat(measures.AngleMeasure);
			measures.AngleMeasureFormatString = GetAngleMeasureFormatString(measures.AngleMeasure);
			return measures;
		}
	}
}
