/*
 * Drives one pet's card widget, either a small one under a parent named CardBG or a big one under
 * any other parent. Init fills the HaveCard panel with the pet's photo, name and dates, computing
 * the next vaccination and cleaning dates through GameController, while ToNoCard and ToNoPet
 * toggle the NoCard and NoPet overlays instead. Buying a card costs 200 gold, marks the pet as
 * carded, opens an event panel and then re-runs Init. Init, ToNoCard and ToNoPet each record the
 * species in petSp, which later clicks use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 电脑桌面的主人证
/// </summary>
public class PetCard : MonoBehaviour {
    Image _photo;
    Text _name;
    Text _GetTime;
    Text _LastVaccTime;
    Text _nextVaccTime;
    Text _lastCleanTime;
    Text _nextCleanTime;

    /// <summary>
    /// Set by Init from the parent's name; only a big card hides itself in Update.
    /// </summary>
    bool isBigCard;
    /// <summary>
    /// Stays other until Init, ToNoCard or ToNoPet runs; getSp then falls back to the object's
    /// name.
    /// </summary>
    AllEnum.EPet petSp = AllEnum.EPet.other;
    /// <summary>
    /// Photo and text fields are found lazily under the HaveCard child and cached.
    /// </summary>
    public Image Photo {
        get {
            if (_photo == null) {
                _photo = transform.Find("HaveCard/photo").GetComponent<Image>();
            }
            return _photo;
        }
    }
    public Text Name {
        get {
            if (_name == null) {
                _name = transform.Find("HaveCard/name").GetComponent<Text>();
            }
            return _name;
        }
    }
    public Text GetTime {
        get {
            if (_GetTime == null) {
                _GetTime = transform.Find("HaveCard/getTime").GetComponent<Text>();
            }
            return _GetTime;
        }
    }
    public Text LastVaccTime {
        get {
            if (_LastVaccTime == null) {
                _LastVaccTime = transform.Find("HaveCard/lastVaccTime").GetComponent<Text>();
            }
            return _LastVaccTime;
        }
    }
    public Text NextVaccTime {
        get {
            if (_nextVaccTime == null) {
                _nextVaccTime = transform.Find("HaveCard/nextVaccTime").GetComponent<Text>();
            }
            return _nextVaccTime;
        }
    }
    public Text LastCleanTime {
        get {
            if (_lastCleanTime == null) {
                _lastCleanTime = transform.Find("HaveCard/lastCleanTime").GetComponent<Text>();
            }
            return _lastCleanTime;
        }
    }
    public Text NextCleanTime {
        get {
            if (_nextCleanTime == null) {
                _nextCleanTime = transform.Find("HaveCard/nextCleanTime").GetComponent<Text>();
            }
            return _nextCleanTime;
        }
    }

    public void Init(AllEnum.EPet sp) {
        petSp = sp;//办理证件就宠物改了
        Pet p = GameController._init.ToGetPet(sp);
        if (sp == AllEnum.EPet.Cat) {
            // The photo follows the species argument, while the name below follows the pet's own
            // _species.
            Photo.sprite = Resources.Load<Sprite>("UI/cat_photo");
        }
        else {
            Photo.sprite = Resources.Load<Sprite>("UI/dog_photo");
        }

        if (p._species == AllEnum.EPet.Cat) {
            Name.text = "阿喵";
        }
        else {
            Name.text = "阿汪";
        }

        GetTime.text = p._getTime.year + "." + p._getTime.mouth + "." + p._getTime.day;

        LastVaccTime.text = p._lastVaccinationTime.year + "." + p._lastVaccinationTime.mouth + "." + p._lastVaccinationTime.day;

        // Next vaccination is the last one advanced by 720 through ToCountTimePassOneTimeDistance;
        // the next cleaning below uses 360 the same way.
        TimeStruct time = GameController._init.ToCountTimePassOneTimeDistance(p._lastVaccinationTime, 720f);
        NextVaccTime.text = time.year + "." + time.mouth + "." + time.day;

        LastCleanTime.text = p._lastCleanTime.year + "." + p._lastCleanTime.mouth + "." + p._lastCleanTime.day;

        time = GameController._init.ToCountTimePassOneTimeDistance(p._lastCleanTime, 360f);
        NextCleanTime.text = time.year + "." + time.mouth + "." + time.day;

        transform.Find("HaveCard").gameObject.SetActive(true);
        // A parent named CardBG marks the small card; any other parent makes this the big card.
        if (transform.parent.name == "CardBG") {
            isBigCard = false;
        }
        else {
            isBigCard = true;
        }

    }
    public void ToNoCard(AllEnum.EPet sp, bool a) {
        petSp = sp;
        transform.Find("NoCard").gameObject.SetActive(a);
    }
    public void ToNoPet(AllEnum.EPet sp, bool a) {
        petSp = sp;
        transform.Find("NoPet").gameObject.SetActive(a);
    }
    /*主人证功能主要操作*/
    public void ToClickCardAtComputer() {//点击大头贴打开主人证面板
        AudioController._init.ToPlayClip("ui");
        OpenEvent._init.ToOpenPetCard(petSp);
    }
    /// <summary>
    /// If no species was recorded, a GameObject named Cat means cat and any other name means dog;
    /// the result is stored in petSp.
    /// </summary>
    AllEnum.EPet getSp() {//跳转宠物类型到办理证件
        if (petSp == AllEnum.EPet.other) {
            if (name == "Cat") {
                petSp = AllEnum.EPet.Cat;
            }
            else {
                petSp = AllEnum.EPet.Dog;
            }
        }
        return petSp;
    }
    public void ToGetCard() {//办理物物证面板
        AudioController._init.ToPlayClip("ui");
        transform.Find("NoCard/BuyCardBG").gameObject.SetActive(true);
    }
    public void ClickYes() {//办理宠物证是
        AudioController._init.ToPlayClip("ui");
        // When ToAddGold(-200, false) returns false, the confirm panel closes and nothing is
        // bought.
        if (!Gold._init.ToAddGold(-200, false)) {//点击办理宠物证是//没有钱直接返回
            ClickNo();
            return;
        }
        // getSp has already resolved petSp here, so Init below gets the bought pet's species;
        // event panel 3 follows a cat card and 4 a dog card.
        GameController._init.ToGetPet(getSp()).ToAddCard();
        if (getSp() == AllEnum.EPet.Cat) {
            OpenEvent._init.ToOpenEventPanel(3);
        }
        else {
            OpenEvent._init.ToOpenEventPanel(4);
        }
        transform.Find("NoCard").gameObject.SetActive(false);
        Init(petSp);
    }
    public void ClickNo() {//办理宠物证否
        AudioController._init.ToPlayClip("ui");
        transform.Find("NoCard/BuyCardBG").gameObject.SetActive(false);
    }

    private void Update() {
        if (isBigCard) {
            // Any mouse press or any touch, in any phase, hides the big card.
            if (Input.GetMouseButtonDown(0) || Input.touchCount > 0) {
                gameObject.SetActive(false);
            }
        }
    }


}
