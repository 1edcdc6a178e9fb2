/// <summary>
/// The current user, kept across scenes. utheme stays "1" until a theme is chosen.
/// </summary>
public static class Global
{
	public static string uid, uname, uhead, utheme = "1", toLoadScene;
	public static User userToDelete;
}
