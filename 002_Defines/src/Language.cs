/*
 * Holds a selected language, caches its lowercase enum name (ENG gives "eng") and maps it to an
 * integer nation code.
 */
using UnityEngine;

public class Language 
{

	public enum E_LANGUAGE
	{
		NONE = 0,
		JPN,
		ENG,
		KOR,
		CHN,
	}

	public Language(E_LANGUAGE eLanguage)
	{
		Set(eLanguage);
	}

	public void Set(E_LANGUAGE eLanguage)
	{
		_eLanguage = eLanguage;
		_strLang = _eLanguage.ToString().ToLower();
	}

	public E_LANGUAGE Get()
	{
		return _eLanguage;
	}

	public string GetLowerText()
	{
		return _strLang;
	}

	public int getNationCode()
	{
		switch(_eLanguage)
		{
		case E_LANGUAGE.JPN:	return (int)E_NATION.JPN;
		case E_LANGUAGE.ENG:	return (int)E_NATION.ENG;
		case E_LANGUAGE.KOR:	return (int)E_NATION.KOR;
		// CHN and NONE both reach this default, so they share the NONE nation code.
		default:				return (int)E_NATION.NONE;
		}
	}

	private E_LANGUAGE _eLanguage;
	private string _strLang;
}
