namespace SylaRiaFramework {

	/// <summary>
	/// The player's chips on their way between the phone and the server.
	/// </summary>
	public static class User {

		// A field, not a property: ServerManager passes it as out.
		public static int chip;
	}
}
