/*
 * Animates the waiter's arm to fetch, return and pour drinks, as a singleton that other scripts
 * reach through Waiter. A reach runs in a coroutine. It stretches the KhopNoi joint along x until
 * pointHand is within 0.5 units of the target horizontally, keeping BanTay pinned to pointHand,
 * and then shrinks the joint back below 0.1. takingIce blocks new fetches while one runs. holdWine
 * marks a drink in hand, so each fetch first starts PayWine and waits 1.5 seconds. Pouring tilts
 * the hand while rot stays true and tells WineController when the stream starts and stops.
 */
using UnityEngine;
using System.Collections;

public class WaiterController : MonoBehaviour {

	public Transform righHand;
	public Transform BanTay;
	public Transform KhopNoi;
	public Transform leftHand;
	public Transform pointHand;
    public Transform tranWine;

    public Sprite sprBanTay;
    private Transform oldTranform;

	static WaiterController _waiter;
	public static WaiterController Waiter { get { return _waiter; } }

	private bool holdWine = false;
	private bool rot = false;
	private bool takingIce = false;
	Animator myAnim;
	public GameObject waterFall;
    public GameObject XengDa;
    public Sprite handIce;

    public AudioClip takedWine;
    public AudioClip payedWine;
    public AudioSource wineFall;
	// Use this for initialization

	void Awake() {
		// Only the first instance becomes the singleton; a later one still runs, but Waiter keeps
		// returning the first.
		if(_waiter == null)
			_waiter = this;
	}

	void Start () {
		myAnim = GetComponent<Animator>();
        wineFall.Pause();
	}
	
	// Update is called once per frame
	void Update () {
		
    }

	/// <summary>
	/// Ignored while a fetch runs; otherwise returns any held drink, then plays the fruit
	/// animation.
	/// </summary>
	public void LayHoaQua() {
		if(takingIce) return;
		StartCoroutine(ieTakeFruit());

	}

    /// <summary>
    /// Clears the busy flag and turns the Animator off so it stops driving the arm.
    /// </summary>
    void endTakeFruit() {
        takingIce = false;
        myAnim.enabled = false;
    }
	/// <summary>
	/// Marks the waiter busy and schedules endTakeFruit by name 1.6 seconds later.
	/// </summary>
	void takeFruit() {
		takingIce = true;
		Invoke("endTakeFruit",1.6f);
	}

	
	/// <summary>
	/// The 1.5 second wait lets PayWine run before the fruit animation takes over the arm.
	/// </summary>
	IEnumerator ieTakeFruit () {
		if(holdWine == true) {
				StartCoroutine("PayWine");
			yield return new WaitForSeconds(1.5f);
		}
		myAnim.enabled = true;
		myAnim.Play("takeFruit");
		
	}
	public void LayDa(Transform tran) {

        StartCoroutine(takeIce(tran));
	}

	/// <summary>
	/// The busy check comes after the drink return, so a call made during another fetch still
	/// returns the drink but then does nothing more.
	/// </summary>
	IEnumerator takeIce(Transform tran) {
        if(holdWine == true) {
				StartCoroutine("PayWine");
			yield return new WaitForSeconds(1.5f);
		} 
        if(takingIce == false) {
		takingIce = true;

		// Aims the right hand at the target; z is zeroed so the up vector stays in the 2D plane.
		Vector3 h = tran.position - righHand.position;
		h.z = 0;
		righHand.up = h;
		// Grows the joint by 5 units per second, about 0.083 per frame at 60 fps, until the hand
		// lines up within 0.5 on x.
		while(Mathf.Abs( tran.position.x - pointHand.position.x) > 0.5f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x + Time.deltaTime*5,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
			
		}
        PlaySound(takedWine);
		yield return new WaitForSeconds(0.2f);
        // Hides the taken ice, shows the hand holding ice and turns on XengDa.
        tran.gameObject.SetActive(false);
        BanTay.GetComponent<SpriteRenderer>().sprite = handIce;
        XengDa.SetActive(true);

		// Retracts at 3 units per second, slower than the reach, until scale x is at most 0.1.
		while(KhopNoi.localScale.x > 0.1f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x - Time.deltaTime*3,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
		}
        yield return new WaitForSeconds(0.3f);

        // Tips the hand 2 degrees per frame from its resting 263 down to 200; localEulerAngles
        // reads 0 to 360, so a start below 200 skips the loop.
        while(BanTay.localEulerAngles.z > 200) {
            BanTay.localEulerAngles = new Vector3(0,0,BanTay.localEulerAngles.z - 2);
            yield return null;
        }
        XengDa.SetActive(false);
		// Restores the resting arm and hand and shows the ice object again, so it can be taken the
		// next time.
		righHand.eulerAngles = new Vector3(0,0,153);
		tran.gameObject.SetActive(true);
        BanTay.localEulerAngles = new Vector3(0,0,263);
        BanTay.GetComponent<SpriteRenderer>().sprite = sprBanTay;

        takingIce=false;
        }
	}

	/// <summary>
	/// takingIce is set before the wait, so LayRuou and LayHoaQua reject new requests even while an
	/// earlier drink is being returned.
	/// </summary>
	IEnumerator TakeWine(Transform tran, Sprite wine) {

        takingIce = true;
        if(holdWine == true) {
				StartCoroutine("PayWine");
			yield return new WaitForSeconds(1.5f);
		}
        // Kept so PayWine can reach back to this spot to return the drink.
        oldTranform = tran;
		Vector3 h = tran.position - righHand.position;
		h.z = 0;
		righHand.up = h;
		while(Mathf.Abs( tran.position.x - pointHand.position.x) > 0.5f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x + Time.deltaTime*5,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
			
		}	
		yield return new WaitForSeconds(0.2f);
        tran.gameObject.SetActive(false);
        BanTay.GetComponent<SpriteRenderer>().sprite = wine;
        PlaySound(takedWine);
		while(KhopNoi.localScale.x > 0.1f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x - Time.deltaTime*3,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
		}
        // holdWine is set only after the arm retracts; WineController then shows the text for the
        // index it recorded.
        holdWine = true;
        WineController.Instance.infoWine();

        takingIce=false;
	}

	/// <summary>
	/// Reaches back to the last fetched bottle, has WineController reactivate all bottles, restores
	/// the empty hand, retracts, and sets the arm to 155 degrees before clearing holdWine.
	/// </summary>
	IEnumerator PayWine () {

        Vector3 h = oldTranform.position - righHand.position;
		h.z = 0;
		righHand.up = h;
		while(Mathf.Abs( oldTranform.position.x - pointHand.position.x) > 0.5f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x + Time.deltaTime*5,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
			
		}	
		yield return new WaitForSeconds(0.2f);

        WineController.Instance.PayWine();
        BanTay.GetComponent<SpriteRenderer>().sprite = sprBanTay;
        PlaySound(payedWine);
		while(KhopNoi.localScale.x > 0.1f) {
			KhopNoi.localScale = new Vector3(KhopNoi.localScale.x - Time.deltaTime*3,1.73f , 1);
			BanTay.position = pointHand.position;
			yield return null;
		}
		righHand.eulerAngles = new Vector3(0,0,155);
        holdWine = false;
	}

	/// <summary>
	/// With a drink held, tilts 2 degrees per frame toward 160 while rot stays true. If rot is
	/// still true afterwards, it starts the stream, the fill and the pour sound.
	/// </summary>
	IEnumerator RotRuou() {
		if(holdWine == true) {
            while(BanTay.localEulerAngles.z > 160 && rot == true) {
                    BanTay.localEulerAngles = new Vector3(0,0,BanTay.localEulerAngles.z - 2);
                yield return null;
            } 
            if(rot == true) {
                waterFall.SetActive(true);
                WineController.Instance.BeginRot();
                wineFall.Play();
            }
		}
	}

	/// <summary>
	/// Stops the stream, fill and sound at once, then tilts back 4 degrees per frame, twice the
	/// pour speed, up to 263, unless rot is set again.
	/// </summary>
	IEnumerator NgungRot() {
		if(holdWine == true) {
            waterFall.SetActive(false);
            WineController.Instance.EndRot();
            wineFall.Pause();
            while(BanTay.localEulerAngles.z < 263 && rot == false) {
                    BanTay.localEulerAngles = new Vector3(0,0,BanTay.localEulerAngles.z + 4);
                yield return null;
            } 
		}
	}

	/// <summary>
	/// Returns the held drink and waits 1.5 seconds before shaking.
	/// </summary>
	IEnumerator CheckSocLo() {
	    TraRuou();
		yield return new WaitForSeconds(1.5f);
		Soc();

	}

	/// <summary>
	/// Soc is set to 1 here; NgungSocLo sets 2 and SayRuou sets 5 to 9, because the integer
	/// Random.Range excludes its upper bound.
	/// </summary>
	void Soc() {
		myAnim.enabled = true;
		myAnim.Play("SocLo");
		myAnim.SetInteger("Soc",1);
	}
	public void LayRuou(Transform tran, Sprite wine) {
		if(takingIce == true) return;
		StartCoroutine(TakeWine(tran, wine));
	}
	
	public void TraRuou() {
		StartCoroutine("PayWine");
	}

	/// <summary>
	/// rot is set before the coroutine starts so the tilt loop sees it; EndRotRuou clears it, which
	/// stops a pour partway through its tilt.
	/// </summary>
	public void StartRotRuou() {
		rot = true;
		StartCoroutine(RotRuou());
	}

	public void EndRotRuou() {
		rot = false;
		StartCoroutine(NgungRot());
	}

	/// <summary>
	/// A held drink is returned first; otherwise the shake starts at once.
	/// </summary>
	public void SocLo() {
		if(holdWine == true) {
			
			StartCoroutine(CheckSocLo());
		} else 
		Soc();
	}

	public void NgungSocLo() {
		myAnim.SetInteger("Soc",2);
	}

	public void NocRuou() {
		myAnim.Play("RotRuou");
	}

    void SayRuou() {
        myAnim.SetInteger("Soc",Random.Range(5,10));
    }

    void ShowGameOver() {
        GameOver.Instance.ShowGameOver();
    }
    /// <summary>
    /// Plays a one-shot clip at the main camera only when the "sound" preference is 0, the value
    /// the toggles use for on.
    /// </summary>
    void PlaySound(AudioClip clip) {
        if(PlayerPrefs.GetInt("sound") == 0) {
        AudioSource.PlayClipAtPoint(clip,Camera.main.transform.position);
    }
    }
}
