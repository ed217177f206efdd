/*
 * Selects a form of a translated word, as passed to i18n.Word; values start at 1, with no zero
 * member.
 */
using System;


namespace TorraLia.Display.Language
{

	[Serializable]
	public enum LanguageType
	{
		Complete = 1,
		Short = 2, 
		First = 3
	}

}
