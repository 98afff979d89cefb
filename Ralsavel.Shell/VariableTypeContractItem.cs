namespace Ralsavel.Shell
{
	/// <summary>
	/// Элемент ограничений типа переменной.
	/// </summary>
	public struct VariableTypeContractItem
	{
		/// <summary>
		/// Both fields are readonly, so an item never changes after construction; build a new one
		/// to alter either part.
		/// </summary>
		private readonly VariableTypeContract contract;
		private readonly VariableTypeContractType contractType;

		/// <summary>
		/// Возвращает ограничения типа переменной.
		/// </summary>
		public VariableTypeContract Contract
		{
			get { return contract; }
		}

		/// <summary>
		/// Возвращает тип ограничений типа переменной.
		/// </summary>
		public VariableTypeContractType ContractType
		{
			get { return contractType; }
		}

		/// <summary>
		/// Создает экземпляр структуры VariableTypeContractItem.
		/// </summary>
		/// <param name="contract">Ограничения типа переменной.</param>
		/// <param name="contractType">Тип ограничений типа переменной.</param>
		public VariableTypeContractItem(
			VariableTypeContract contract,
			VariableTypeContractType contractType = VariableTypeContractType.DefaultContract)
		{
			this.contract = contract;
			this.contractType = contractType;
		}
	}
}
