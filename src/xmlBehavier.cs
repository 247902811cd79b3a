/*
 * Each Escape press moves the sprite to the next entry of texture, wrapping from the last to the
 * first; a click opens the store link at the same index as currentFrame.
 */
using UnityEngine;

public class xmlBehavier : MonoBehaviour 
{
	public Sprite[] texture;
	private SpriteRenderer myRenderer;
	
	private int currentFrame;
	
	/// <summary>
	/// Indexed by currentFrame, so it needs at least as many entries as texture; twelve are listed.
	/// </summary>
	private string[] url = {
		"https://play.google.com/store/apps/details?id=air.com.veltenor.BabyPimpleCareTreatment",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.DoctorTreatmentRespiratoryViruses",
		"https://play.google.com/store/apps/details?id=air.om.veltenor.FenvodexBabyDoctor",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.NailSpa",

		"https://play.google.com/store/apps/details?id=air.com.veltenor.RomanticDateDressup",		
		"https://play.google.com/store/apps/details?id=air.com.veltenor.SisterBabyCare",
		"https://play.google.com/store/apps/details?id=air.torniecareandbath",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.HairSalon",

		"https://play.google.com/store/apps/details?id=air.com.veltenor.DivaHairSalon",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.SchoolyardBabyCare",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.BabyLearnstoWalk",
		"https://play.google.com/store/apps/details?id=air.com.veltenor.CleaningBabyRoom"
		};
	
	// Use this for initialization
	void Start () 
	{
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// With four sprites, frames go 0, 1, 2, 3, then back to 0.
			if(currentFrame < (texture.Length - 1))
			{
				currentFrame++;
			}
			else
			{
				currentFrame = 0;
			}
			myRenderer.sprite = texture[currentFrame];
		}
	}
	
	void OnMouseDown()
	{
		// currentFrame starts at 0, so before any Escape press the first link opens whatever
		// sprite the renderer shows.
		Application.OpenURL(url[currentFrame]);
	}
	
}
