/*
 * Provides static helpers for activating, parenting and destroying GameObjects, and a
 * MonoBehaviour that draws an immediate-mode menu. MainMenu reads saved settings from PlayerPrefs
 * in Awake and copies the unlocked-stage count in Start. On every OnGUI pass it draws either a
 * boat picker with an optional sound-settings panel or a stage grid. Choosing a boat stores its
 * number under the "boat" key and switches to the grid, and an unlocked stage button loads a scene
 * by index.
 */
using UnityEngine;

public static class TWTools {
    static public void SetActiveSelf (GameObject go, bool state) {
        go.SetActive(state);
    }

    /// <summary>
    /// Turns t on, then stops if any child is already active; only when every child is inactive
    /// does it recurse into all of them, and each child repeats the same check on its own children.
    /// </summary>
    static void Activate (Transform t) {
        SetActiveSelf(t.gameObject, true);

        for (int i = 0, imax = t.GetChildCount(); i < imax; ++i) {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) return;
        }

        for (int i = 0, imax = t.GetChildCount(); i < imax; ++i) {
            Transform child = t.GetChild(i);
            Activate(child);
        }
    }

    /// <summary>
    /// Only the root is switched off; children keep their own activeSelf, so a later Activate sees
    /// them still active and leaves them alone.
    /// </summary>
    static void Deactivate (Transform t) { SetActiveSelf(t.gameObject, false); }

    static public void SetActive (GameObject go, bool state) {
        if (state) {
            Activate(go.transform);
        } else Deactivate(go.transform);
    }

    /// <summary>
    /// Resets the local transform and copies the parent's layer so the child sits exactly at its
    /// parent; with a null parent the object stays at the scene root.
    /// </summary>
    static public GameObject AddChild (GameObject parent) {
        GameObject go = new GameObject();

        if (parent != null) {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    static public GameObject AddChild (GameObject parent, GameObject prefab) {
        // A failed Instantiate or cast gives null, which skips parenting and is returned as is.
        GameObject go = Object.Instantiate(prefab) as GameObject;

        if (go != null && parent != null) {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    static public void Destroy (Object obj) {
        if (obj != null)
        {
            // Object.Destroy is deferred to the end of the frame and cannot be used outside play
            // mode, so edit mode falls back to DestroyImmediate.
            if (Application.isPlaying) Object.Destroy(obj);
            else Object.DestroyImmediate(obj);
        }
    }

    static public void DestroyImmediate (Object obj) {
        if (obj != null) {
            if (Application.isEditor) Object.DestroyImmediate(obj);
            else Object.Destroy(obj);
        }
    }
}
public class MainMenu : MonoBehaviour {
	
	public Texture2D BGtexture;
	public GUIStyle speedboat;
	public GUIStyle Sailingboat;
	public GUIStyle luxaryboat;
	public GUIStyle catamaranboat;
	/// <summary>
	/// Design resolution; every GUI rect below is in these units and is scaled to the real screen.
	/// </summary>
	public float originalWid=2048f;
	public float originalHeig=1536f;
	public GUIStyle SoundBtnstyle,SoundBtnstyle2;
	public GUIStyle lockbuttonstyle;
	public GUIStyle menusettings;
	public GUIStyle textstyle;
	public GUIStyle backbuttonstyle;
	
	public Texture2D StageselectionBG;
	public GUIStyle Unlockbuttonstyle;
	public AudioClip Buttonclicksound;
	public bool sound;
	private Vector3 scale;
	public int x1,y1,x2,y2,x3,y3,x4,y4,x5,y5,x6,y6,x7,y7,x8,y8,y9,x9;
	/// <summary>
	/// Subtracted from the design width and height to place stage buttons, and x4/y4 give their
	/// size; both arrays need at least totalstages (12) entries.
	/// </summary>
	public int[] xvalues,yvalues;
	private int totalstages=12;
	public bool boatselect;
	public bool showsettings;
	private int Unloackstages;
	public int dummyvar;
	private bool isloading;
	private bool loadingstep1;
	private bool loadingstep2;
	private bool loadingstep3;
	private bool loadingstep4;
	public GUIStyle loadingstyle;
	void Awake () {
		PlayerPrefs.SetInt("displayads",0);
		Application.targetFrameRate = 60;
		// A nonzero "Restart" value hides this menu once and clears the flag.
		if(PlayerPrefs.HasKey("Restart"))
		{
			if(PlayerPrefs.GetInt("Restart")== 0)
			{
				
			}else
			{
				gameObject.SetActive(false);
				PlayerPrefs.SetInt("Restart",0);
			
			}
		}else
		{
			PlayerPrefs.SetInt("Restart",0);
		}
		
		if(PlayerPrefs.HasKey("sound"))
		{
			// A missing "sound" key counts as on and is saved as 1.
			if(PlayerPrefs.GetInt("sound")==1)
			{
				audio.Play();
				sound=true;
			}else
			{
				sound=false;
			}
		}else
		{
			PlayerPrefs.SetInt("sound",1);
			audio.Play();
			sound=true;
		}
		
		if(PlayerPrefs.HasKey("UnlockStages"))
		{
			// When the key is missing it is saved as 1, but dummyvar keeps its serialized value,
			// which Start copies as the unlocked count.
			dummyvar=PlayerPrefs.GetInt("UnlockStages");
		}else
		{
			PlayerPrefs.SetInt("UnlockStages",1);
		}
	}
	void Start () {
		boatselect = false;
		 Unloackstages =dummyvar;
		isloading=false;
		loadingstep1=loadingstep2=loadingstep3=loadingstep4=false;
	}
	
	void OnGUI () {
	// For example, a 1024x768 screen gives a scale of 0.5 on both axes.
	scale.x = Screen.width / originalWid;
		scale.y = Screen.height / originalHeig;
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (!boatselect) { 
			if(showsettings)
			{
				// The boat buttons are drawn disabled while the settings panel is open, so only
				// the panel reacts to clicks.
				GUI.enabled=false;	
			}
			GUI.DrawTexture(new Rect( 0, 0, originalWid, originalHeig),BGtexture);
		  if (GUI.Button(new Rect( 1587, 545,400,400), "Play", speedboat))
			{
			PlayerPrefs.SetInt("boat",1);
			boatselect = true;
				if(sound)
				{
			AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
			}
			if (GUI.Button(new Rect( 1073,545,400,400), "Play", catamaranboat))
			{
			PlayerPrefs.SetInt("boat",2);
			boatselect = true;
			if(sound)
				{
			AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
			}
			if ( GUI.Button(new Rect(555, 545,400,400), "Play", luxaryboat))
			{
			PlayerPrefs.SetInt("boat",3);
			boatselect = true;
				if(sound)
				{
			AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
			}
			if (GUI.Button(new Rect(47,545,400,400), "Play", Sailingboat))
			{
			PlayerPrefs.SetInt("boat",4);
			boatselect = true;
				if(sound)
				{
			AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
			}

			
			if(showsettings)
			{
				GUI.enabled=true;
			// The y offset also uses the width: 2048-1652 places the panel at 396.
			GUI.DrawTexture(new Rect(originalWid-1657, originalWid-1652,1213,745),StageselectionBG);
			if (GUI.Button(new Rect( originalWid-(192+371), originalHeig-(65+1119),154,164), "", menusettings))
			{
				showsettings=false;
			}
			if(sound)
			{
				// While sound is on, the click clip plays before the flag is cleared; in the off
				// branch the flag is set first, so both clicks are heard.
				if(GUI.Button(new Rect( originalWid-(194+1126),originalHeig-(32+822),553,176), "", SoundBtnstyle2))
				{
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
					}
						sound=false;
						PlayerPrefs.SetInt("sound",0);
						audio.Pause();
				}
			}
			else
			{
				if(GUI.Button(new Rect( originalWid-(194+1126),originalHeig-(32+822),553,176), "", SoundBtnstyle))
				{
					sound=true;
					audio.Play();
					if(sound)
					{
						AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
					}
					PlayerPrefs.SetInt("sound",1);
				}
			}
			}
		}
		else 
		{
			GUI.DrawTexture(new Rect( originalWid-(23+2055), originalHeig-(4+1562),2115,1597),StageselectionBG);
			if(GUI.Button(new Rect(originalWid-(272+1538),originalHeig-(177+20),206,128), "", backbuttonstyle))
			{
			boatselect = false;
			}
			// Unlocked stages i load scene i+1, so i=0 loads scene 1 and is labelled "1".
			for(int i=0;i<Unloackstages;i++)
			{
			int xva=xvalues[i];
			int yva=yvalues[i];
			if(GUI.Button(new Rect (originalWid-xva,originalHeig-yva,x4,y4),"",Unlockbuttonstyle))
			{
				isloading=true;
				if(sound)
				{
					AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
				Application.LoadLevel(i+1);
			}
			GUI.Label(new Rect(originalWid-xva+199,originalHeig-yva+53,x4,y4),""+(i+1),textstyle);
			}
			// Locked stages are drawn with the lock style and only play the click sound.
			for(int i=Unloackstages;i<totalstages;i++)
			{
				int xv=xvalues[i];
				int yv=yvalues[i];
				if(GUI.Button(new Rect(originalWid-xv,originalHeig-yv,x4,y4),"",lockbuttonstyle))
				{
					if(sound)
				{
					AudioSource.PlayClipAtPoint(Buttonclicksound,transform.position);
				}
				}
				GUI.Label(new Rect(originalWid-xv+184,originalHeig-yv+50,x4,y4),""+(i+1),textstyle);
			}
	}
		// Restoring the matrix keeps the scaling from affecting other GUI code drawn afterwards.
		GUI.matrix = svMat; // restore matrix
	}
	void showAds()
	{
	}

}
