using System;
using System.Reflection;
using System.Runtime.InteropServices;
using JRSpellAxV5.Stubs;

namespace JRSpellAxV5.Example
{
	/// <summary>
	/// Does the runtime's part: finds the event provider through the ComEventInterface attribute,
	/// creates it with the (stand-in) component, and has the component raise events for the words
	/// given on the command line.
	/// </summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			StandInJRSpell component = new StandInJRSpell();
			ComEventInterfaceAttribute attribute = typeof(__JRSpell_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
			__JRSpell_Event events = (__JRSpell_Event)Activator.CreateInstance(attribute.EventProvider, component);

			__JRSpell_SpellCheckWordEventHandler onSpellCheckWord = delegate (ref string word, ref bool flag)
			{
				Console.WriteLine("SpellCheckWord handler received \"{0}\", {1}", word, flag);
				word = word.ToUpperInvariant();
				flag = !flag;
			};
			__JRSpell_ChangeWordEventHandler onChangeWord = delegate (ref string word)
			{
				Console.WriteLine("ChangeWord handler received \"{0}\"", word);
			};
			events.SpellCheckWord += onSpellCheckWord;
			events.ChangeWord += onChangeWord;

			foreach (string arg in args)
			{
				string word = arg;
				bool flag = false;
				component.Raise(sink => sink.SpellCheckWord(ref word, ref flag));
				Console.WriteLine("component got back \"{0}\", {1}", word, flag);
				component.Raise(sink => sink.ChangeWord(ref word));
			}

			events.SpellCheckWord -= onSpellCheckWord;
			events.ChangeWord -= onChangeWord;
			Console.WriteLine("sinks advised after unsubscribing: {0}", component.AdvisedSinks);
			((IDisposable)events).Dispose();
		}
	}
}
