
/// <summary>
/// Contract for game login and logout; login takes untyped data plus optional extra data.
/// </summary>
public interface ICaster { 
	void gameLogin(object loginData,object dataExt = null); 

	void gameLogout();
}
