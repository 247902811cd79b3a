/*
 * Shows tex[0] to tex[2] at 0.3 second steps, while the held mouse button erases a circle of
 * radius R from a copy of tex[2]. Pointer positions become texture pixels through Manager's ratios
 * minus the object's position scaled by ParaGlobal.w and h. checkErase samples every 100th pixel,
 * and when all samples are transparent Manager's mucef is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class muc : MonoBehaviour {
	private int W_Screen;
	private int H_Screen;
	private float wRatio;
	private float hRatio;
	private Texture2D ink;
	public Texture2D[] tex;
	int xF;
	int current = 0;
	int xConvert;
	int yConvert;
	int yF;
	private int W_Ratio = 480;
	private int H_Ratio = 800;
	private int R = 50;
	void OnEnable(){
		current = 0;
		xF = (int)(this.transform.position.x * ParaGlobal.w);
		yF = (int)(this.transform.position.y * ParaGlobal.h);
		if(tex != null && tex.Length > 2){
			guiTexture.texture = tex[0];
			// Copies tex[2] pixel by pixel, so erasing changes only this new texture.
			ink = new Texture2D (tex[2].width,tex[2].height,TextureFormat.ARGB32,true);
			Debug.Log(tex[2].width);
			for(int i = 0; i< tex[2].width; i++){
				for(int j = 0; j < tex[2].height; j++){
					Color c = tex[2].GetPixel(i,j);
					ink.SetPixel(i,j,c);
				}
			}
			ink.Apply();
			xConvert = xF;
			yConvert = yF;
			StartCoroutine(animation());
		}
	}
	IEnumerator animation(){
		yield return new WaitForSeconds(0.3f);
		if(current < 2){
			current++;
			guiTexture.texture = tex[current];
			StartCoroutine(animation());
		}else{
			current = 2;
		}
	}
	void Update () {
		if(Input.GetMouseButton(0)){
			Vector3 pos = Input.mousePosition;
			if(ink != null){
				int x = (int)(pos.x/Manager.current.getWRatio())- xConvert;
				int y = (int)(pos.y/Manager.current.getHRatio()) - yConvert;
				if(x >= 0 && x < ink.width && y >=0 && y < ink.height){
					// Scans the square around the pointer and clears pixels strictly inside the
					// circle: with R 50, a pixel 30 right and 40 up lies exactly 50 away and is
					// kept.
					for(int i = x - R ; i < x + R; i++){
						for(int j = y - R; j < y + R; j++){
							if(i >= 0 && i<ink.width && j>=0 && j<ink.height){
								
								if(Mathf.Sqrt((i-x)*(i-x) + (j-y)*(j-y)) < R){
									ink.SetPixel(i,j,new Color(0,0,0,0));
								}
							}
						}
					}
					ink.Apply();
					guiTexture.texture = ink;
					if (checkErase(ink)) {
						Manager.current.mucef.SetActive(false);
					}
				}
			}
		}
	}
	private bool checkErase(Texture2D text2d){
		int rx = text2d.width / 100;
		int ry = text2d.height / 100;
		for (int i = 1; i <= rx; i++) {
			for(int j = 1; j <= ry; j++){
				Color color = text2d.GetPixel(i*100,j*100);
				if(color.a != 0){
					return false;
				}
			}
		}
		return true;
	}
}
