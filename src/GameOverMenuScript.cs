/*
 * Button handler telling the menu manager to show the main menu.
 */
using UnityEngine;

public class GameOverMenuScript : MonoBehaviour
{

    public GameObject menuManager;

    public void ToMainMenu()
    {
        menuManager.GetComponent<MenuManager>().SetActiveMenu(MenuManager.MenuStates.Main);
    }

}
