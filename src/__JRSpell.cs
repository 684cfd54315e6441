using System;
using System.Runtime.InteropServices;

namespace JRSpellAxV5
{
	/// <summary>
	/// The component's event interface. Every sink implements it, and the provider looks up its
	/// connection point by this IID. The methods are numbered in the order the sink implements them.
	/// </summary>
	[ComImport]
	[Guid("A851D995-9523-4317-9D39-D8BD602DCD01")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface __JRSpell
	{
		[DispId(1)]
		void SpellCheckWord([MarshalAs(UnmanagedType.BStr)] ref string word, ref bool b);
		[DispId(2)]
		void TextSpellChecked(ref int a, ref int b);
		[DispId(3)]
		void DocumentSpellChecked(ref int a, ref int b);
		[DispId(4)]
		void SelectedTextSpellChecked(ref int a, ref int b);
		[DispId(5)]
		void SpellCheckWithDialogEnd(ref int a, ref int b);
		[DispId(6)]
		void SpellCheckNextSelectedWord(ref int a, ref int b);
		[DispId(7)]
		void WordBookLoadEnd();
		[DispId(8)]
		void ChangeWord([MarshalAs(UnmanagedType.BStr)] ref string word);
		[DispId(9)]
		void AddWordToWordbook([MarshalAs(UnmanagedType.BStr)] ref string word);
		[DispId(10)]
		void ScollIntoPos(ref int position);
	}

	public delegate void __JRSpell_SpellCheckWordEventHandler(ref string word, ref bool b);
	public delegate void __JRSpell_TextSpellCheckedEventHandler(ref int a, ref int b);
	public delegate void __JRSpell_DocumentSpellCheckedEventHandler(ref int a, ref int b);
	public delegate void __JRSpell_SelectedTextSpellCheckedEventHandler(ref int a, ref int b);
	public delegate void __JRSpell_SpellCheckWithDialogEndEventHandler(ref int a, ref int b);
	public delegate void __JRSpell_SpellCheckNextSelectedWordEventHandler(ref int a, ref int b);
	public delegate void __JRSpell_WordBookLoadEndEventHandler();
	public delegate void __JRSpell_ChangeWordEventHandler(ref string word);
	public delegate void __JRSpell_AddWordToWordbookEventHandler(ref string word);
	public delegate void __JRSpell_ScollIntoPosEventHandler(ref int position);

	/// <summary>
	/// The ten events of the component. The runtime reads the ComEventInterface attribute to find
	/// the provider that implements them, and constructs it with the component object.
	/// </summary>
	[ComVisible(false)]
	[ComEventInterface(typeof(__JRSpell), typeof(__JRSpell_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface __JRSpell_Event
	{
		event __JRSpell_SpellCheckWordEventHandler SpellCheckWord;
		event __JRSpell_TextSpellCheckedEventHandler TextSpellChecked;
		event __JRSpell_DocumentSpellCheckedEventHandler DocumentSpellChecked;
		event __JRSpell_SelectedTextSpellCheckedEventHandler SelectedTextSpellChecked;
		event __JRSpell_SpellCheckWithDialogEndEventHandler SpellCheckWithDialogEnd;
		event __JRSpell_SpellCheckNextSelectedWordEventHandler SpellCheckNextSelectedWord;
		event __JRSpell_WordBookLoadEndEventHandler WordBookLoadEnd;
		event __JRSpell_ChangeWordEventHandler ChangeWord;
		event __JRSpell_AddWordToWordbookEventHandler AddWordToWordbook;
		event __JRSpell_ScollIntoPosEventHandler ScollIntoPos;
	}
}
