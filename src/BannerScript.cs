/*
 * Shows a banner that slides down into view under the interface camera, stays for three seconds
 * and then slides back up. Start moves and renames the parent, anchors it to that camera, caches
 * the icon and text renderers and starts the slide-in coroutine, which then starts the slide-out.
 * SetInfo fills the banner from an achievement's description.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class BannerScript : MonoBehaviour
{
	void Start()
	{
		transform.parent.name = "Banner";
		transform.parent.SetParent(GameObject.Find("Cameras").transform.FindChild("CameraInterface"));
		transform.parent.GetComponent<tk2dCameraAnchor>().AnchorCamera = GameObject.Find("Cameras").transform.FindChild("CameraInterface").GetComponent<Camera>();
		// SetInfo writes to these cached renderers, so it must not run before Start.
		icon = transform.FindChild("Icon").GetComponent<SpriteRenderer>();
		text = transform.FindChild("TextMesh").GetComponent<tk2dTextMesh>();
		StartCoroutine(ShowBanner());
	}

	// Update is called once per frame
	void Update ()
	{
	}

	private SpriteRenderer icon;
	private tk2dTextMesh text;
	
	void SetInfo(int achievementID)
	{
		IAchievementDescription info = GameCenter.GetAchievementInfo(achievementID);
		// If the achievement info is not found, the banner keeps its current icon and text.
		if(info != null)
		{
			icon.sprite = Sprite.Create(info.image,new Rect(0, 0, info.image.width, info.image.height), new Vector2(0.5f, 0.5f));
			text.text = info.title;
		}
	}
	
	IEnumerator ShowBanner()
	{
		transform.localPosition = new Vector3(0f,0.8f,1f);
		float yPos = 0.8f;
		// The steps run 0.8, 0.75, … down to about -0.55, roughly 28 positions. Each wait lasts at
		// least one frame, so the slide's length depends on frame rate.
		while(yPos > -0.6f)
		{
			transform.localPosition = new Vector3(0f,yPos,1f);
			yield return new WaitForSeconds(.01f);
			yPos -= 0.05f;
		}
		
		yield return new WaitForSeconds(3f);
		StartCoroutine(HideBanner());
	}
	
	IEnumerator HideBanner()
	{
		transform.localPosition = new Vector3(0f,-0.6f,1f);
		float yPos = -0.6f;
		while(yPos < 0.8f)
		{
			transform.localPosition = new Vector3(0f,yPos,1f);
			yield return new WaitForSeconds(.01f);
			yPos += 0.05f;
		}
	}
}
