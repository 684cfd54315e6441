using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using JRSpellAxV5.Stubs;
using Xunit;

namespace JRSpellAxV5.Tests
{
	public class EventProviderTests : IDisposable
	{
		/// <summary>
		/// Fresh per test, so both counters start at zero in every test.
		/// </summary>
		private readonly StandInJRSpell m_Component = new StandInJRSpell();
		private readonly __JRSpell_Event m_Events;
		/// <summary>
		/// Names of the handlers that ran, in call order; tests compare it with exact arrays.
		/// </summary>
		private readonly List<string> m_Ran = new List<string>();

		public EventProviderTests()
		{
			// As the runtime does: the attribute names the provider, which gets the component.
			ComEventInterfaceAttribute attribute = typeof(__JRSpell_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
			// Creating the provider connects to nothing: tests expect zero lookups until the first
			// subscription.
			m_Events = (__JRSpell_Event)Activator.CreateInstance(attribute.EventProvider, m_Component);
		}

		/// <summary>
		/// Mono finalizes everything at exit in no order, and aborts when a provider's finalizer
		/// calls a connection point whose COM wrapper it finalized first; so no test leaves one.
		/// </summary>
		public void Dispose()
		{
			((IDisposable)m_Events).Dispose();
		}

		/// <summary>
		/// Raises SpellCheckWord on every advised sink; whatever handlers write back to the locals
		/// is ignored here.
		/// </summary>
		private void RaiseSpellCheckWord()
		{
			string word = "teh";
			bool flag = false;
			m_Component.Raise(sink => sink.SpellCheckWord(ref word, ref flag));
		}

		private void RaiseChangeWord()
		{
			string word = "teh";
			m_Component.Raise(sink => sink.ChangeWord(ref word));
		}

		[Fact]
		public void FirstSubscriptionConnectsAndEachHandlerGetsItsOwnSink()
		{
			// Before any subscription the provider has not asked for the connection point.
			Assert.Equal(0, m_Component.ConnectionPointLookups);
			m_Events.SpellCheckWord += delegate (ref string a, ref bool b) { };
			Assert.Equal(1, m_Component.ConnectionPointLookups);
			Assert.Equal(1, m_Component.AdvisedSinks);

			// Two handlers on the same event advise two separate sinks, so the count goes from 1
			// to 3 while lookups stay at 1.
			m_Events.TextSpellChecked += delegate (ref int a, ref int b) { };
			m_Events.TextSpellChecked += delegate (ref int a, ref int b) { };
			Assert.Equal(1, m_Component.ConnectionPointLookups);
			Assert.Equal(3, m_Component.AdvisedSinks);
		}

		[Fact]
		public void EachEventRunsOnlyItsOwnHandler()
		{
			m_Events.SpellCheckWord += delegate (ref string a, ref bool b) { m_Ran.Add("SpellCheckWord"); };
			m_Events.TextSpellChecked += delegate (ref int a, ref int b) { m_Ran.Add("TextSpellChecked"); };
			m_Events.DocumentSpellChecked += delegate (ref int a, ref int b) { m_Ran.Add("DocumentSpellChecked"); };
			m_Events.SelectedTextSpellChecked += delegate (ref int a, ref int b) { m_Ran.Add("SelectedTextSpellChecked"); };
			m_Events.SpellCheckWithDialogEnd += delegate (ref int a, ref int b) { m_Ran.Add("SpellCheckWithDialogEnd"); };
			m_Events.SpellCheckNextSelectedWord += delegate (ref int a, ref int b) { m_Ran.Add("SpellCheckNextSelectedWord"); };
			m_Events.WordBookLoadEnd += delegate () { m_Ran.Add("WordBookLoadEnd"); };
			m_Events.ChangeWord += delegate (ref string a) { m_Ran.Add("ChangeWord"); };
			m_Events.AddWordToWordbook += delegate (ref string a) { m_Ran.Add("AddWordToWordbook"); };
			m_Events.ScollIntoPos += delegate (ref int a) { m_Ran.Add("ScollIntoPos"); };

			// The raise lambdas capture these locals, so every raise passes the same variables by
			// ref.
			int x = 1, y = 2;
			string s = "teh";
			Dictionary<string, Action<__JRSpell>> raises = new Dictionary<string, Action<__JRSpell>>
			{
				{ "SpellCheckWord", sink => { bool b = false; sink.SpellCheckWord(ref s, ref b); } },
				{ "TextSpellChecked", sink => sink.TextSpellChecked(ref x, ref y) },
				{ "DocumentSpellChecked", sink => sink.DocumentSpellChecked(ref x, ref y) },
				{ "SelectedTextSpellChecked", sink => sink.SelectedTextSpellChecked(ref x, ref y) },
				{ "SpellCheckWithDialogEnd", sink => sink.SpellCheckWithDialogEnd(ref x, ref y) },
				{ "SpellCheckNextSelectedWord", sink => sink.SpellCheckNextSelectedWord(ref x, ref y) },
				{ "WordBookLoadEnd", sink => sink.WordBookLoadEnd() },
				{ "ChangeWord", sink => sink.ChangeWord(ref s) },
				{ "AddWordToWordbook", sink => sink.AddWordToWordbook(ref s) },
				{ "ScollIntoPos", sink => sink.ScollIntoPos(ref x) },
			};
			// Clearing before each raise and expecting exactly one name shows that each event
			// reaches only the handler subscribed to it, even with all ten sinks advised at once.
			foreach (KeyValuePair<string, Action<__JRSpell>> raise in raises)
			{
				m_Ran.Clear();
				m_Component.Raise(raise.Value);
				Assert.Equal(new[] { raise.Key }, m_Ran);
			}
		}

		[Fact]
		public void ValuesWrittenToRefArgumentsGoBackToTheComponent()
		{
			// The handler writes both ref arguments; the assertions below show the writes reach
			// the component's locals.
			m_Events.SpellCheckWord += delegate (ref string a, ref bool b) { a = "the"; b = true; };
			string word = "teh";
			bool flag = false;
			m_Component.Raise(sink => sink.SpellCheckWord(ref word, ref flag));
			Assert.Equal("the", word);
			Assert.True(flag);
		}

		[Fact]
		public void RemovingHandlersUnadvisesThemAndTheLastReleasesTheConnection()
		{
			__JRSpell_SpellCheckWordEventHandler first = delegate (ref string a, ref bool b) { m_Ran.Add("first"); };
			__JRSpell_SpellCheckWordEventHandler second = delegate (ref string a, ref bool b) { m_Ran.Add("second"); };
			m_Events.SpellCheckWord += first;
			m_Events.SpellCheckWord += second;

			// Only the sink for first is unadvised; second keeps running.
			m_Events.SpellCheckWord -= first;
			Assert.Equal(1, m_Component.AdvisedSinks);
			RaiseSpellCheckWord();
			Assert.Equal(new[] { "second" }, m_Ran);

			// Removing the last handler drops the connection, so the next add looks the connection
			// point up again and lookups reach 2.
			m_Events.SpellCheckWord -= second;
			Assert.Equal(0, m_Component.AdvisedSinks);
			m_Events.SpellCheckWord += first;
			Assert.Equal(2, m_Component.ConnectionPointLookups);
			Assert.Equal(1, m_Component.AdvisedSinks);
		}

		[Fact]
		public void RemovingAHandlerNotSubscribedChangesNothing()
		{
			__JRSpell_ChangeWordEventHandler subscribed = delegate (ref string a) { m_Ran.Add("subscribed"); };
			__JRSpell_ChangeWordEventHandler never = delegate (ref string a) { m_Ran.Add("never"); };
			// Removing a handler that was never added, before any subscription, does not connect.
			m_Events.ChangeWord -= never;
			Assert.Equal(0, m_Component.ConnectionPointLookups);

			m_Events.ChangeWord += subscribed;
			// With a connection in place, removing an unknown handler leaves the advised sink and
			// its handler alone.
			m_Events.ChangeWord -= never;
			Assert.Equal(1, m_Component.AdvisedSinks);
			RaiseChangeWord();
			Assert.Equal(new[] { "subscribed" }, m_Ran);
		}

		[Fact]
		public void DisposeDetachesEverySink()
		{
			m_Events.SpellCheckWord += delegate (ref string a, ref bool b) { m_Ran.Add("SpellCheckWord"); };
			m_Events.ChangeWord += delegate (ref string a) { m_Ran.Add("ChangeWord"); };

			((IDisposable)m_Events).Dispose();
			// Dispose unadvises every sink, so events raised afterward run no handler.
			Assert.Equal(0, m_Component.AdvisedSinks);
			RaiseSpellCheckWord();
			RaiseChangeWord();
			Assert.Empty(m_Ran);
		}

		[Fact]
		public void DisposeWithNothingSubscribedDoesNothing()
		{
			((IDisposable)m_Events).Dispose();
			// With no connection, Dispose has nothing to release and makes no lookup.
			Assert.Equal(0, m_Component.ConnectionPointLookups);
		}
	}
}
