namespace HumanityLastHope
{
	/// <summary>
	/// The main class.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		private static void Main(string[] args)
		{
			// Disposal happens only after Run returns.
			using (HumanityLastHope game = new HumanityLastHope())
			{
				// Blocks, running the game loop until the game exits.
				game.Run();
			}
		}
	}
}
