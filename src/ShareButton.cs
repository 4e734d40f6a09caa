/*
 * Captures, previews and shares screenshots on Android. OnCapture saves a timestamped screenshot,
 * and OnView waits for that file and loads it into Screenshot_view. OnGUI draws Screenshot_view as
 * a preview while it is non-null, and OnClose or OnFacebook clear it. OnShare and OnFacebook start
 * ShareScreenShot, which writes the current frame as a PNG under persistentDataPath and, outside
 * the editor, sends it through an Android intent. Share_Images stops a second share from starting
 * while one is running.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareButton : MonoBehaviour {

	/// <summary>
	/// The count goes into each file name, so two captures in the same second get different names.
	/// </summary>
	int Screenshot_Count;

	bool Shot_Taken;
	bool Share_Images;

	string	Screenshot_Name;
	
	string Path_Name;
	string Original_Path;
	string Final_Path;
	
	byte[] Bytes_File;
	Texture2D Screenshot_view;

	public GameObject	Saved;
	public GameObject[] Close;
	public GameObject[] Screen_Button;

	/// <summary>
	/// Reference resolution for the preview layout; the rect numbers in OnGUI are in these units.
	/// </summary>
	float NativeWidth   = 1920f;
	float NativeHeight = 1200f;

	bool Saved_Condition;
	bool Icons_Condition;
	bool Close_Condition;

	public void Awake()
	{
		if (!Directory.Exists("/mnt/sdcard/DCIM/Augmented Reality/")) 
		
		{
			Directory.CreateDirectory("/mnt/sdcard/DCIM/Augmented Reality/");
		}
	}

	public void Start ()
	{
		Screenshot_Count = 0;
		Shot_Taken = false;

		Icons_Condition = true;
		Close_Condition = false;

		if (File.Exists(Application.persistentDataPath + "/" + Screenshot_Name))
		{
			File.Delete("/private" + Application.persistentDataPath + "/" + Screenshot_Name);
		}
	}

	public void OnCapture()
	{
		Icons_Condition = false;
		Saved_Condition = false;

		Screenshot_Count++;

		// The capture number is followed directly by the date and time stamp, then ".png".
		Screenshot_Name  ="Screenshot__" + Screenshot_Count + System.DateTime.Now.ToString ("__yyyy-MM-dd__HH-mm-ss")+ ".png";
		Application.CaptureScreenshot (Screenshot_Name);

		// Both coroutines run alongside each other, so OnCapture returns at once.
		StartCoroutine(OnView());
		StartCoroutine(OnClose_Condition());
	}

	IEnumerator OnView()
	{
		// A 0.2 s delay gives the capture time to start; then it waits for the file before ReadAllBytes.
		yield return new WaitForSeconds(0.2f);
		Path_Name = System.IO.Path.Combine(Application.persistentDataPath, Screenshot_Name);
		while (!File.Exists(Path_Name))
			yield return null;
		Bytes_File = System.IO.File.ReadAllBytes(Path_Name);
		// One texture is reused for every preview; LoadImage resizes it to the PNG, so its 2x2
		// start size does not matter.
		if (Screenshot_view == null)
			Screenshot_view = new Texture2D(2, 2);
		Screenshot_view.LoadImage(Bytes_File);
	}

	IEnumerator OnClose_Condition()
	{
		yield return new WaitForSeconds(0.2f);
		Close_Condition = true;
	}

	public void OnShare()
	{
		Icons_Condition = false;

		// ShareScreenShot sets Share_Images before its first yield, so a second tap during a share
		// starts no new one.
		if(!Share_Images)
		StartCoroutine(ShareScreenShot());
		StartCoroutine(OnIconsCondition());
	}

	IEnumerator OnIconsCondition()
	{
		yield return new WaitForSeconds(0.2f);
		Icons_Condition = true;
	}

	IEnumerator ShareScreenShot()
	{
		Share_Images = true;
		// ReadPixels must wait until the frame has finished rendering, or it could read a partly
		// drawn screen.
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		screenTexture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		screenTexture.Apply();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		// The PNG bytes are taken first. Destroy frees the texture, whose native memory the
		// garbage collector would not release.
		Destroy(screenTexture);
		// Uses the last capture's name, so that file is replaced with the current screen. Before any
		// capture it uses Screenshot.png.
		string destination = System.IO.Path.Combine(Application.persistentDataPath,Screenshot_Name ?? "Screenshot.png");
		File.WriteAllBytes(destination, dataToSave);

		// The intent calls need an Android device; in the editor the PNG is only written.
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
			intentObject.Call<AndroidJavaObject>("setType","image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
		}
		// Cleared only after the intent has been started, so shares do not overlap.
		Share_Images = false;
	}

	public void OnClose()
	{
		Close_Condition = false;

		Screenshot_view = null;
		Icons_Condition = true;
	}

	IEnumerator OnSaved()
	{
		yield return new WaitForSeconds(0.5f);
		Saved_Condition = false;
		Icons_Condition = true;
	}

	public void OnFacebook()
	{
		Close_Condition = false;
		Screenshot_view = null;
		if(!Share_Images)
		StartCoroutine(ShareScreenShot());
		StartCoroutine(OnIconsCondition());
	}

	void OnGUI()
	{
	
		if(Screenshot_view != null)
		{
			// Worked example on a 1280x800 screen: rx = ry = 0.667, so the matrix scales by 0.667
			// and the maximum size stays 1920x1200. The preview rect is then 1220x650 at
			// (350,150), leaving a 350-unit margin on the left and right.
			float rx =Screen.width / NativeWidth;
			float ry = Screen.height / NativeHeight;
			
			// Scales evenly by the height ratio only; rx/ry then widens the reference area on
			// screens wider than 1920:1200.
			GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ry, ry, 1f));
			
			float maxWidthNew = NativeWidth * (rx / ry);
			float maxHeightNew = NativeHeight * (rx / ry);

			GUI.DrawTexture(new Rect(350, 150, (maxWidthNew - 700), (maxHeightNew - 550)),Screenshot_view);

		}
	}
}
