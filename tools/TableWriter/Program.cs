// Table writer: builds the data tables the game loads (InfoType.LoadFile: Resources/Tables/<name>.bytes, one object
// written with BinaryFormatter from the types of the Game assembly) and the CharColors CSV.
// Run from the repository root:  dotnet run --project tools/TableWriter [-- <output folder>]
// (the output folder defaults to src/Resources/Tables).
using System;
using System.IO;

public static partial class Program
{
	public static int Main(string[] args)
	{
		Tables.OutDir = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine("src", "Resources", "Tables"));
		Directory.CreateDirectory(Tables.OutDir);

		DefTables.Write();
		SoundTables.Write();
		CharTables.Write();
		ItemTables.Write();
		SkillTables.Write();
		MapTables.Write();
		ProgressTables.Write();
		TextTables.Write();
		ModeTables.Write();
		WriteLobbyShell();
		WriteEconomySocial();
		WriteHeavenlyIsland();
		// Last: the other groups add the names of their rows to the string table.
		StringTables.Write();

		// Tint colours (CharColors): r, g, b, a and a name column (the reader takes four columns only when a fifth is
		// there); rows: invincible, freeze, then the damage colours in CharColors.DAMAGE_COLOR order.
		Tables.SaveText("CharColors.csv",
			"1,1,0,1,Invincible\n" +
			"0,0,1,1,Freeze\n" +
			"0,0,0,0,None\n" +
			"1,1,1,1,White\n" +
			"0,0,0,1,Black\n" +
			"1,0.2,0.2,1,Red\n" +
			"0,1,0,1,Green\n" +
			"0,0.3,1,1,Blue\n");

		Console.WriteLine("Tables written to {0}", Tables.OutDir);
		return 0;
	}

	// The tables (or rows) of each group of the game's jobs, each in its own <Group>Tables.cs.
	static partial void WriteLobbyShell();
	static partial void WriteEconomySocial();
	static partial void WriteHeavenlyIsland();
}
