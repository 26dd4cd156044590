using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine;

/// <summary>
/// Skin shop and picker: previews body and props materials, buys locked ones with saved cash, and
/// enables the play button only when both chosen skins are owned.
/// </summary>
public class CharacterSelection : MonoBehaviour {

    //our character to choose to play the game
    public Transform soldier;
    private SkinnedMeshRenderer bodyRenderer;
    private SkinnedMeshRenderer propsRenderer;
    public Material[] bodyMaterials;
    public Material[] propsMaterials;

    //for items
    public Transform items;
    private Transform bodyItems;
    private Transform propsItems;

    //reward, cash
    private Text cash;
    //local variables
    private static System.Collections.Generic.Dictionary<string,int> itemsCachedPrice;

    /*while initializing, enabling callback
    When Enabled, we'll want to sign our callback method */
    void OnEnable(){
        /*When we fetch IncentiveAdReward callback ,
        the number of times , we get the reward as, how many
        times the callback is called */
        AdsNetwork.IncentiveAdReward += GetCashReward;
    }
    /// <summary>
    /// Unsubscribing here stops a disabled or destroyed screen from still receiving cash rewards
    /// through the static event.
    /// </summary>
    void OnDisable(){
        //unsibscribe the callbacks
        AdsNetwork.IncentiveAdReward -= GetCashReward;
    }

    //method will be called when user clicks one of the menu buttons
    public void OnButton(GameObject _gameObject){
        switch(_gameObject.name){
            case "EarnCash":
                //show rewarded videos of anyone
                AdsNetwork.ShowIncentiveAd("unity");//ad serving priority can be changed
                break;
            case "Head":
            case "Body":
            case "Props":
                ShowItems(_gameObject.name);
                break;
            case "Head1":
            case "Head2":
            case "Head3":
            case "Head4":
            case "Head5":
            case "Head6":
            case "Head7":
            case "Head8":
                break;
            case "Body1":
            case "Body2":
            case "Body3":
            case "Body4":
            case "Body5":
            case "Body6":
            case "Body7":
            case "Body8":
                // Trim strips those letters from both ends, so "Body3" becomes "3" and index 3
                // maps to material index 2.
                SetBodyMaterial(int.Parse(_gameObject.name.Trim(new char[]{'B', 'o', 'd', 'y'})));
                break;
            case "Props1":
            case "Props2":
            case "Props3":
            case "Props4":
            case "Props5":
            case "Props6":
            case "Props7":
            case "Props8":
                SetPropsMaterial(int.Parse(_gameObject.name.Trim(new char[]{'P', 'r', 'o', 'p', 's'})));
                break;
            case "Select":
                //selecting this character as player
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                AdsNetwork.ShowNonIncentiveAd("admob");//ad serving priority can be changed
                break;
            case "Back":
                // Returns two scenes back in build order, so the scene order in the build settings
                // must match this offset.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 2);
                break;
        }
    }

    void Start () {
        GetSoldierRenderers();
        SetDefaultMaterials();

        // Child order of items is fixed: 0 head, 1 body, 2 props, 4 holds the cash label.
        bodyItems = items.GetChild(1);
        propsItems = items.GetChild(2);

        cash = items.GetChild(4).GetChild(0).GetComponent<Text>();
        SetTotalCash();

        //enabling the body 1 and Props 1 material by default
        if(PlayerPrefs.GetString("Body1", "Locked").Equals("Locked")){
            // Skin 1 of each kind is free; it is unlocked on first run so a new player can always
            // select.
            PlayerPrefs.SetString("Body1", "Unlocked");
        }
        if(PlayerPrefs.GetString("Props1", "Locked").Equals("Locked")){
            PlayerPrefs.SetString("Props1", "Unlocked");
        }

        SetItemPrices();
    }

    void Update () {
        /* If both the body and the props is already unlocked that is their
           material is enabled then we have to enable the play button */

        if(PlayerPrefs.GetString(bodyRenderer.material.name.Substring(0,5), "Locked").Equals("Unlocked") &&
        PlayerPrefs.GetString(propsRenderer.materials[1].name.Substring(0,6), "Locked").Equals("Unlocked")){
            // The interactable flag is only written when it changes, although this check still
            // runs every frame.
            if(!transform.GetChild(7).GetComponent<Button>().interactable){
                transform.GetChild(7).GetComponent<Button>().interactable = true;
            }
        }else{
            if(transform.GetChild(7).GetComponent<Button>().interactable){
                transform.GetChild(7).GetComponent<Button>().interactable = false;
            }
        }
    }

    // GETTING THE SKINNED MESH RENDERERS BODY AND PROPS
    void GetSoldierRenderers(){
        bodyRenderer = soldier.GetChild(2).GetComponent<SkinnedMeshRenderer>();
        propsRenderer = soldier.GetChild(3).GetComponent<SkinnedMeshRenderer>();
    }

    // DEFAULT MATERIALS 
    void SetDefaultMaterials(){
        bodyRenderer.material = bodyMaterials[0];
        Material[] tempMaterials = propsRenderer.materials;
        // Only the second material slot of the props mesh is skinned; the array is copied, edited
        // and reassigned because editing the returned copy has no effect.
        tempMaterials[1] = propsMaterials[0];
        propsRenderer.materials = tempMaterials;
    }

    // Setting up the total cash we have
    void SetTotalCash(){
        cash.text = PlayerPrefs.GetInt("Cash", 0).ToString();
    }

    // handling the reward
    void GetCashReward(){
        // Each completed rewarded video adds 1000 cash.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0 ) + 1000);
        SetTotalCash();
    }

    // Setting up the total cost of each item
    void SetItemPrices(){
        // Body Items
        for(int i = 0; i < bodyItems.childCount; i++){
            // Price grows with the slot index: slot 0 costs 0, slot 3 costs 30000.
            bodyItems.GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = (i * 10000).ToString();
            if(PlayerPrefs.GetString("Body" + (i + 1).ToString(), "Locked").Equals("Unlocked")){
                //if the body item is already bought then hide its lock and price
                bodyItems.GetChild(i).GetChild(0).gameObject.SetActive(false);
                bodyItems.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }

        // Props Items
        for(int i = 0; i < propsItems.childCount; i++){
            propsItems.GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = (i * 10000).ToString();
            if(PlayerPrefs.GetString("Props" + (i + 1).ToString(), "Locked").Equals("Unlocked")){
                //if the props item is already bought then hide its lock and price
                propsItems.GetChild(i).GetChild(0).gameObject.SetActive(false);
                propsItems.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    // ENABLE THE CORRESPONDING ITEM MENU(AND DISABLE THE OTHER MENU)
    void ShowItems(string _itemName){
        switch(_itemName){
            case "Head":
                items.GetChild(0).gameObject.SetActive(true);
                // The loop skips the last two children (for example the cash panel at index 4) so
                // they stay visible while switching menus.
                for(int i = 0; i < items.childCount - 2; i++){
                    if(i != 0){
                        items.GetChild(i).gameObject.SetActive(false);
                    }
                }
                break;
            case "Body":
                items.GetChild(1).gameObject.SetActive(true);
                for(int i = 0; i < items.childCount - 2; i++){
                    if(i != 1){
                        items.GetChild(i).gameObject.SetActive(false);
                    }
                }
                break;
            case "Props":
                items.GetChild(2).gameObject.SetActive(true);
                for(int i = 0; i < items.childCount - 2; i++){
                    if(i != 2){
                        items.GetChild(i).gameObject.SetActive(false);
                    }
                }
                break;
        }
    }

    // SETTING OF BODY ITEMS
    void SetBodyMaterial(int _bodyId){
        // The material is previewed even if the body is locked and can't be afforded; only the
        // saved BodyId requires ownership.
        bodyRenderer.material = bodyMaterials[_bodyId-1];
        // Cash is read back from the label text, so the label must hold a plain integer.
        if(PlayerPrefs.GetString("Body"+ _bodyId, "Locked").Equals("Locked") &&
        int.Parse(cash.text) >= int.Parse(bodyItems.GetChild(_bodyId - 1).GetChild(1).GetChild(0).GetComponent<Text>().text)){
            cash.text = (int.Parse(cash.text) - int.Parse(bodyItems.GetChild(_bodyId - 1).GetChild(1).GetChild(0).GetComponent<Text>().text)).ToString();
            PlayerPrefs.SetInt("Cash", int.Parse(cash.text));
            bodyItems.GetChild(_bodyId - 1).GetChild(0).gameObject.SetActive(false);
            bodyItems.GetChild(_bodyId - 1).GetChild(1).gameObject.SetActive(false);
            //unlocking the new body
            PlayerPrefs.SetString("Body"+ _bodyId, "Unlocked");
        }

        //saving the selected material
        if(PlayerPrefs.GetString("Body"+_bodyId, "Locked").Equals("Unlocked")){
            // BodyId is saved only for owned skins, so a locked preview never becomes the saved
            // choice.
            PlayerPrefs.SetInt("BodyId", _bodyId);
        }
    }

    // SETTING OF PROPS ITEMS
    void SetPropsMaterial(int _propsId){
        Material[] tempMaterials = propsRenderer.materials;
        // Props ids are 1-based, so id 1 uses propsMaterials[0].
        tempMaterials[1] = propsMaterials[_propsId - 1];
        propsRenderer.materials = tempMaterials;
        if(PlayerPrefs.GetString("Props"+ _propsId, "Locked").Equals("Locked") &&
        int.Parse(cash.text) >= int.Parse(propsItems.GetChild(_propsId - 1).GetChild(1).GetChild(0).GetComponent<Text>().text)){
            cash.text =(int.Parse(cash.text) - int.Parse
            (propsItems.GetChild(_propsId - 1).GetChild(1).GetChild(0).GetComponent<Text>().text)).ToString();
            PlayerPrefs.SetInt("Cash", int.Parse(cash.text));
            propsItems.GetChild(_propsId - 1).GetChild(0).gameObject.SetActive(false);
            propsItems.GetChild(_propsId - 1).GetChild(1).gameObject.SetActive(false);
            //unlocking the new props
            PlayerPrefs.SetString("Props"+ _propsId, "Unlocked");
        }

        //saving the selected material
        if(PlayerPrefs.GetString("Props"+_propsId, "Locked").Equals("Unlocked")){
            PlayerPrefs.SetInt("PropsId", _propsId);
        }
    }
}
