/*
 * Selection button for one animal on the choose-game page. A click passes its AnimalTypes value
 * and object to the page and marks that animal as selected, and f_Show and f_Hide toggle the
 * button.
 */
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

public class ChooseButtonComponent : MonoBehaviour
{
    public AnimalTypes type;
    private IChooseGamePage _page;

    [SerializeField] 
    private C_AnimalSelected mc_animalsSelected;
    
    void Start()
    {
        _page = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IChooseGamePage;
    }

    private void OnMouseUpAsButton()
    {
        _page.ButtonClickHandler(type, gameObject);
        // The enum's integer value is used as the index.
        mc_animalsSelected.f_SetIndexActive((int)type);
    }

    public void f_Show()
    {
        gameObject.SetActive(true);
        GetComponent<Animator>().enabled = true;
    }

    public void f_Hide()
    {
        gameObject.SetActive(false);
    }
}
