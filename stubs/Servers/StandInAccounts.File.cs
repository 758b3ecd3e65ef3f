// Part of the stand-in servers (account, channel, login, game and chat servers): the accounts kept in a folder, so
// that a user made in one run of the host is known to the next. One plain JSON file (every public field of each
// account, the sign-in links and the next user number), read when the folder is named and written again after each
// change (the game server saves after every request it handled; the account store after it adds or links).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public partial class StandInAccounts
{
	private class Saved
	{
		public long NextUserNo;
		public Dictionary<string, string> Members;
		public List<StandInAccount> Accounts;
	}

	private static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

	private string m_file;
	private string m_saved;

	// The file the accounts are kept in, or null (memory only).
	public string FilePath
	{
		get { lock (m_accounts) return m_file; }
	}

	// Keeps the accounts in <folder>/accounts.json: reads what an earlier run wrote there.
	public void UseFolder(string folder)
	{
		lock (m_accounts)
		{
			Directory.CreateDirectory(folder);
			m_file = Path.Combine(folder, "accounts.json");
			if (!File.Exists(m_file))
				return;
			m_saved = File.ReadAllText(m_file);
			Saved saved = JsonSerializer.Deserialize<Saved>(m_saved, s_json);
			m_accounts.Clear();
			m_members.Clear();
			foreach (StandInAccount a in saved.Accounts ?? new List<StandInAccount>())
				m_accounts[a.UserID ?? string.Empty] = a;
			foreach (KeyValuePair<string, string> pair in saved.Members ?? new Dictionary<string, string>())
				m_members[pair.Key] = pair.Value;
			m_nextUserNo = saved.NextUserNo;
		}
	}

	// Writes the file when the accounts differ from what it holds (a new file replaces the old one whole).
	public void Save()
	{
		lock (m_accounts)
		{
			if (m_file == null)
				return;
			Saved saved = new Saved();
			saved.NextUserNo = m_nextUserNo;
			saved.Members = m_members;
			saved.Accounts = new List<StandInAccount>(m_accounts.Values);
			string text = JsonSerializer.Serialize(saved, s_json);
			if (text == m_saved)
				return;
			string temp = m_file + ".new";
			File.WriteAllText(temp, text);
			File.Move(temp, m_file, true);
			m_saved = text;
		}
	}
}
