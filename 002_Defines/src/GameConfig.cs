/*
 * Reads key=value lines from the Resources text asset "1Config/config" into a Hashtable when
 * constructed; GetString returns the trimmed value, or an empty string for unknown keys.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class GameConfig {
	string[] keyPair;

	Hashtable keyPairs = new Hashtable();
	public GameConfig() {
		Load ("1Config/config");
	}

	private void Load( string strPath ) {
		TextAsset textFile = (TextAsset)Resources.Load(strPath, typeof(TextAsset));
		
		StringReader reader = new StringReader(textFile.text);
		string line;
		do {
			line = reader.ReadLine();

			if( !string.IsNullOrEmpty(line) ) {
				// Key = Value
				keyPair =  line.Split(new char[]{'='},2);
				string strValue = null;

				// Split at the first '=' only, so "k = a=b" yields key "k" and value "a=b"; lines
				// without '=' are skipped, and a repeated key makes Hashtable.Add throw.
				string strKey = keyPair[0].Trim();
				if (keyPair.Length < 2) {
					continue;
				}
				
				strValue = keyPair[1].Trim();
				
				keyPairs.Add(strKey, strValue);
			}
		} while (line!=null);

		reader.Close();
	}
	
	public string GetString( string strKey ) {
		if (keyPairs.ContainsKey(strKey)) {
			return (string)keyPairs[strKey];
		}
		return string.Empty;
	}

	public string GetGameVersion() {
		return GetString ("game_version");
	}

	public string GetGameVersion_RelCount() {
		return string.Format ("{0}_{1}", GetGameVersion(), GetString ("game_version_relcount"));
	}
}
