using UnityEngine;

/// <summary>
/// Calls Manager.Pause when clicked while playing or paused, setting the button to play while
/// paused and pau while playing; Start picks the matching texture, and other states leave it
/// unchanged.
/// </summary>
public class pause : MonoBehaviour {
	
	public Texture pau;
	public Texture play;
	// Use this for initialization
	void Start () {
		if (Manager.current.IsPlaying()) {
			guiTexture.texture = pau;
		}else if(Manager.current.IsPausing()){
			guiTexture.texture = play;
		}
	}
	
	void OnMouseDown () {
	
		if(Manager.current.IsPlaying()){
			guiTexture.texture = play;
			Manager.current.Pause();
		}else if(Manager.current.IsPausing()){
			guiTexture.texture = pau;
			Manager.current.Pause();
		}
	}
}
