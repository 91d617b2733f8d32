/*
 * Holds the drink state and links the UI to the waiter, as a singleton reached through Instance.
 * myTranform, wine and explainWine are parallel lists indexed by bottle. Update raises molWine
 * while OkRot is set, and the waiter sets and clears OkRot through BeginRot and EndRot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class WineController : MonoBehaviour {

	public List<Transform> myTranform;

	public List<Sprite> wine;

	public Text txtWine;

    public GameObject CocRuou;
    public Image CountWine;

	public List<string> explainWine;

	float molWine=0;

	static WineController _wine;
	public static WineController Instance {get { return _wine; }}

	bool OkRot = false;
	bool isSoc = false;
	bool end = false;
	int indexWine;
	// Use this for initialization
	void Awake() {
		  if(_wine == null)
			  _wine = this;
	}
	void Start () {
	}

	void Update() {
		// The fill grows by a third per second, so about 3 seconds takes it from 0 to 1; the <=
		// test lets one last step pass 1.
		if(OkRot == true && molWine <= 1) {
			molWine += Time.deltaTime/3;
			CountWine.fillAmount = molWine;
		}
	}
	
	public void TakeWine(int n) {
		if(isSoc == true) return;
		WaiterController.Waiter.LayRuou(myTranform[n], wine[n]);
		indexWine = n;
	}
	public void infoWine () {
		txtWine.text = explainWine[indexWine];
	}

    public void PayWine() {
        for(int i =0 ;i <myTranform.Count ; i++)
            {
             myTranform[i].gameObject.SetActive(true);
            } 
        txtWine.text = "What will you add??";
    }
	public void RotRuou() {
        if(isSoc == true) return;
		txtWine.gameObject.SetActive(false);
        CocRuou.SetActive(true);
        // When the glass is full, the glass UI still shows, but no pour starts.
        if(molWine >= 1) return;
		WaiterController.Waiter.StartRotRuou();
	}
	public void NgungRot() {
        if(isSoc == true) return;
		txtWine.gameObject.SetActive(true);
        CocRuou.SetActive(false);
		OkRot = false;
		WaiterController.Waiter.EndRotRuou();
	}
	public void BeginRot() {
		OkRot = true;
	}

	public void EndRot() {
		OkRot = false;
	}

	public void SocLo () {
		// Shaking needs at least 0.1 of liquid; nothing here clears isSoc, so after a shake,
		// taking and pouring stay blocked.
		if(molWine < 0.1f || end == true) return;
		isSoc = true;
		WaiterController.Waiter.SocLo();
	}
	public void NgungSocLo() {
	
		WaiterController.Waiter.NgungSocLo();
	}

	/// <summary>
	/// After a shake, this call also sets end, which blocks further shakes and later calls.
	/// </summary>
	public void NocRuou() {
		if(end == true) return;
		if(isSoc == true)
		  end = true;
		WaiterController.Waiter.NocRuou();
	}
}
