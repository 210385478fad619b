/*
 * Name-keyed collections for configuration entries. Keys are kept in sorted order, and each typed
 * subclass adds an Add overload that keys an item by its own Name. Add throws if the name already
 * exists, whereas assigning through the indexer replaces the entry.
 */
using System.Collections.Generic;


namespace ThermoLogger.Configuration
{
	public class AppDataDictionaryBase<T> : SortedDictionary<string, T>
		where T : class
	{
		public List<string> GetAllNames()
		{
			var list = new List<string>();

			list.AddRange(Keys);

			return list;
		}

		/// <summary>
		/// Walks the entries in sorted key order, so index 0 is the first key. A negative or
		/// too-large index returns null, and each call takes time proportional to the number of
		/// entries.
		/// </summary>
		public T GetByIndex(int index)
		{
			int i = 0;
			foreach (KeyValuePair<string, T> pair in this)
			{
				if (i == index)
					return pair.Value;
				i++;
			}
			return null;
		}
	}

	public class Boards : AppDataDictionaryBase<Board>
	{
		public void Add( Board board )
		{
			Add(board.Name, board);
		}
	}

	public class Envelopes : AppDataDictionaryBase<Envelope>
	{
		public void Add( Envelope envelope )
		{
			Add(envelope.Name, envelope);
		}
	}

	public class SolderingMachines : AppDataDictionaryBase<SolderingMachine>
	{
		public void Add(SolderingMachine solderingMachine)
		{
			Add(solderingMachine.Name, solderingMachine);
		}
	}

	public class SolderingPastes : AppDataDictionaryBase<SolderingPaste>
	{
		public void Add(SolderingPaste solderingPaste)
		{
			Add(solderingPaste.Name, solderingPaste);
		}
	}
}
