/*
 * Collects contract flags per contract type and reports which type alone carries a given set of
 * flags. The constructor adds a None item for every enum value, so each type has a dictionary
 * entry even when no item names it. It then ORs the contracts per type into the dictionary and ORs
 * all of them into FullContract.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	public sealed class VariableTypeContractManager
	{
		private readonly Dictionary<VariableTypeContractType, VariableTypeContract> items;

		private readonly VariableTypeContract fullContract;

		private readonly VariableTypeContractType[] allContractTypes;

		public VariableTypeContract FullContract
		{
			get
			{
				return (fullContract);
			}
		}

		public VariableTypeContract this[VariableTypeContractType contractType]
		{
			get
			{
				return (items[contractType]);
			}
		}

		public VariableTypeContractManager(IEnumerable<VariableTypeContractItem> items)
		{
			Contract.Requires<ArgumentNullException>(items != null, "items != null");

			// Enum.GetValues lists the values sorted by their unsigned magnitude, and that order
			// is the order GetFirstContractType searches.
			allContractTypes = Enum.GetValues(typeof(VariableTypeContractType)).Cast<int>().Select(itemValue => (VariableTypeContractType)Enum.ToObject(typeof(VariableTypeContractType), itemValue)).ToArray();

			var contractItems = items.Concat(allContractTypes.Select(contractType => new VariableTypeContractItem(VariableTypeContract.None, contractType))).ToList().AsReadOnly();

			this.items = contractItems.GroupBy(item => item.ContractType, item => item.Contract).ToDictionary(itemGrouping => itemGrouping.Key, itemGrouping => itemGrouping.Aggregate((item1, item2) => item1 | item2));

			fullContract = contractItems.Select(item => item.Contract).Aggregate(VariableTypeContract.None, (item1, item2) => item1 | item2);
		}

		public VariableTypeContractType? GetFirstContractType(VariableTypeContract contract)
		{
			// A type matches when its combined contract contains every flag of contract, and
			// Take(2) stops as soon as a second match makes the answer ambiguous. For example, if
			// one type holds X|Y and another holds X, asking for Y gives the first type and asking
			// for X gives null. Asking for None matches every type.
			var resultItems = allContractTypes.Where(contractType => items[contractType].HasFlag(contract)).Take(2).ToList();

			return (resultItems.Count == 1 ? resultItems[0] : (VariableTypeContractType?)null);
		}
	}

	public struct VariableTypeContractItem
	{
		private readonly VariableTypeContract contract;

		private readonly VariableTypeContractType contractType;

		public VariableTypeContract Contract
		{
			get
			{
				return (contract);
			}
		}

		public VariableTypeContractType ContractType
		{
			get
			{
				return (contractType);
			}
		}

		public VariableTypeContractItem(VariableTypeContract contract, VariableTypeContractType contractType = VariableTypeContractType.DefaultContract)
		{
			this.contract = contract;
			this.contractType = contractType;
		}
	}
}
