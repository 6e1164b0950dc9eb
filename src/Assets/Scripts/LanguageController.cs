/*
 * Translates fixed English interface texts into Polish, but only when the system language is
 * Polish. TranslateString looks the text up exactly, line breaks and spaces included. It returns
 * the input unchanged for any other language, or for any text not in the table.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LanguageController
{
	// Attributes 
	//------------------------------------------------------------------------------------
	
	//every text the scripts translate
	private static Dictionary<string, string> polishTexts = new Dictionary<string, string>()
	{
		{ "Win betting\n Straight", "Wygraj zakład\n na jeden numer" },
		{ "Win betting\n Spilit", "Wygraj zakład\n na dwa numery" },
		{ "Win betting\n Street", "Wygraj zakład\n na trzy numery" },
		{ "From zero\n to hero", "Od zera\n do bohatera" },
		{ "Win five times\n in a row", "Wygraj pięć razy\n z rzędu" },
		{ "Win ten times\n in a row", "Wygraj dziesięć razy\n z rzędu" },
		{ "Win", "Wygraj" },
		{ "Mimic", "Naśladowca" },
		{ "You win!", "Wygrana!" },
		{ "You lost!", "Przegrana!" },
		{ "Time out!", "Koniec czasu!" },
		{ "Game Over!", "Koniec gry!" },
		{ "min game", "min gry" },
		{ "hints on", "podpowiedzi wł." },
		{ "hints off", "podpowiedzi wył." },
		{ "music on", "muzyka wł." },
		{ "music off", "muzyka wył." }
	};
	
	// Implementation
	//------------------------------------------------------------------------------------
	
	public static string TranslateString(string text)
	{
		// On a Polish system a null text throws, because Dictionary.ContainsKey rejects null keys;
		// on any other system the null is returned as it is.
		if(Application.systemLanguage == SystemLanguage.Polish && polishTexts.ContainsKey(text))
		{
			return polishTexts[text];
		}
		return text;
	}
}
