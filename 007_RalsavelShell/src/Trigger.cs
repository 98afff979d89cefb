using System;
using System.Linq;
using System.Text;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell {
	public class Trigger : ITrigger {
		#region Trigger fields

		readonly bool expectedResult;

		#endregion

		#region Trigger temporary methods

		/// <summary>
		/// The base trigger is true whenever the environment resolves "IsReady".
		/// </summary>
		virtual protected bool getResult(ShellEnvironment environment) {
			return environment.Resolve("IsReady");
		}
		virtual protected void validate(ShellEnvironment environment) {}

		#endregion

		#region Trigger members

		public Trigger(bool expectedResult) {
			this.expectedResult = expectedResult;
		}

		public bool ExpectedResult { get { return expectedResult; } }
		/// <summary>
		/// ExpectedResult is not applied here; the raw resolved value is returned.
		/// </summary>
		public bool Response(ShellEnvironment environment) {
			return getResult(environment);
		}
		/// <summary>
		/// Проверяет корректность объекта (генерирует ошибку в случае обнаружения неточности).
		/// </summary>
		/// <param name="environment">Среда выполнения Shell-программы.</param>
		public void Check(ShellEnvironment environment) {
			validate(environment);
		}

		#endregion

		#region Trigger overrides

		public override string ToString() {
			return GetType().Name;
		}

		#endregion
	}
	/// <summary>
	/// Base for triggers that resolve through the environment by Name.
	/// </summary>
	public abstract class NamedTrigger : Trigger {
		readonly string name;

		#region NamedTrigger members

		protected NamedTrigger(string name, bool expectedResult) : base(expectedResult) {
			this.name = name;
		}

		public string Name {
			get { return name; }
		}

		#endregion
	}
	/// <summary>
	/// Триггер для проверки пользовательских свойств.
	/// </summary>
	public sealed class CustomTrigger : NamedTrigger {

		#region CustomTrigger members

		public CustomTrigger(string name, bool expectedResult) : base(name, expectedResult) {}

		protected override bool getResult(ShellEnvironment environment) {
			return environment.Resolve(Name);
		}
		/// <summary>
		/// Throws when the environment has no custom trigger with this name.
		/// </summary>
		protected override void validate(ShellEnvironment environment) {
			if (!environment.IsCustomTriggerDefined(Name))
				throw new ArgumentException(Resources.CustomTriggerCheckFailed(Name));
		}

		#endregion

		#region CustomTrigger overrides

		public override string ToString() {
			return String.Format(
				"{0} ( {1} )",
				base.ToString(),
				Name
			);
		}

		#endregion
	}
	/// <summary>
	/// Предикат областей знаний.
	/// </summary>
	public sealed class KnowledgeDomainTrigger : NamedTrigger {
		#region KnowledgeDomainTrigger members

		public KnowledgeDomainTrigger(string name, bool expectedResult) : base(name, expectedResult) {}

		protected override bool getResult(ShellEnvironment environment) {
			return environment.ResolveKnowledgeDomain(Name);
		}
		/// <summary>
		/// Throws when the named knowledge domain does not exist in the environment.
		/// </summary>
		protected override void validate(ShellEnvironment environment) {
			if (!environment.IsKnowledgeDomainExists(Name))
				throw new ArgumentException(Resources.KnowledgeDomainCheckFailed(Name));
		}

		#endregion

		#region KnowledgeDomainTrigger overrides

		public override string ToString() {
			return String.Format(
				"{0} ( {1} )",
				base.ToString(),
				Name
			);
		}

		#endregion
	}

	#region TriggerCollection definition
	/// <summary>
	/// Определяет коллекцию логических операторов, участвующих в сборке логических выражений.
	/// </summary>
	public abstract class TriggerCollection<T> : ObjectCollection<T>, ITrigger where T : ITrigger {
		readonly string delimiter;
		readonly bool expectedResult;

		#region TriggerCollection members

		/// <summary>
		/// Получает правило совмещения логических операторов при выборе итогового результата.
		/// </summary>
		/// <param name="left">Текущий результат.</param>
		/// <param name="right">Результат правого операнда.</param>
		/// <returns>Обобщённый результат операторов "<= <paramref name="right"/>" и "> <paramref name="right"/>".</returns>
		abstract protected bool getResult(bool left, bool right);
		/// <summary>
		/// Проверяет, нужно ли принудительно завершить операцию сборки логического выражения по ссылке на текущий результат.
		/// </summary>
		/// <param name="result">Текущий результат.</param>
		/// <returns>
		///		<c>true</c>, если текущего результата достаточно для того, чтобы завершить сборку логического выражения;
		///		<c>false</c>, если необходимо продолжить сборку логического выражения.
		/// </returns>
		abstract protected bool shouldStop(bool result);
		protected string Delimiter { get { return delimiter; } }

		#endregion

		#region ITrigger members

		public bool ExpectedResult { get { return expectedResult; } }

		public bool Response(ShellEnvironment environment) {
			// Evaluation goes from the last trigger to the first; with [a, b, c] it computes
			// getResult(a, getResult(b, c)). An empty collection makes Last() throw.
			var result = this.Last().Response(environment);
			for (int i = Count - 2; i >= 0; --i) {
				// shouldStop is checked before each left operand is evaluated, so remaining
				// triggers are skipped once the result is decided.
				if (shouldStop(result))
					return result;
				result = getResult(this[i].Response(environment), result);
			}
			return result;
		}
		public void Check(ShellEnvironment environment) {
			// The predicate always returns false, so every child's Check runs and any failure
			// surfaces as that child's own exception.
			var checkResult = this.FirstOrDefault(trigger => {
				trigger.Check(environment);
				return false;
			});
			if (checkResult != null)
				throw new ArgumentException(Resources.TriggerCheckFailed(checkResult));
		}

		#endregion

		#region TriggerCollection overrides

		public override string ToString() {
			var result = new StringBuilder("( ");
			for (int i = 0; i < Count; ++i) {
				if (i > 0)
					result.Append(delimiter);
				result.Append(this[i].ToString());
			}
			result.Append(" )");
			return result.ToString();
		}

		#endregion
	}
	#endregion
}
