using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public enum MenuStates { None, Main, Level, GameOver }
	public static MenuStates initialState = MenuStates.Main;
	public MenuStates menuState;

	public GameObject mainMenu;
	public GameObject levelMenu;
	public GameObject gameOverMenu;

	void OnEnable()
	{
		// All menus are hidden and menuState cleared, since menuState may not match what is shown.
		mainMenu.SetActive(false);
		gameOverMenu.SetActive(false);
		levelMenu.SetActive(false);
		menuState = MenuStates.None;
		SetActiveMenu(initialState);
	}

    public void SetActiveMenu(MenuStates newState)
    {
		// Set if different from current, else ignore
		if (newState != menuState) {
			if (menuState != MenuStates.None) {
				GetMenuObject(menuState).SetActive(false);
			}
			if (newState != MenuStates.None) {
				GetMenuObject(newState).SetActive(true);
			}

			// Update new
			menuState = newState;
		}
    }

	GameObject GetMenuObject(MenuStates state)
	{
		GameObject obj = null;

		switch (state) {
			case MenuStates.Main:
				obj = mainMenu;
				break;
			case MenuStates.Level:
				obj = levelMenu;
				break;
			case MenuStates.GameOver:
				obj = gameOverMenu;
				break;
		}

		return obj;
	}
}
