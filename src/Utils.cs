/*
 * Static helpers shared by scenes: convert positions laid out on a 480×800 reference screen into
 * pixels of the current screen, start a looping pulse on an object, tint a tk2d sprite from a
 * fixed palette, and clear lock flags stored through PlayerPrefsX. The class keeps no state, so
 * each call reads Screen or writes prefs directly. unlockAll runs eight of the item-group unlocks
 * in one call.
 */
using UnityEngine;
 
public class Utils{
	/// <summary>
	/// The *100 and /100 cancel, so the result is valX/480*Screen.width; 240 on a 1080-wide screen
	/// gives 540.
	/// </summary>
	public static float getX(float valX){
		float ratioX=valX/480f*100;	
		return  ratioX/100f * Screen.width; 
	}
	/// <summary>
	/// Same scaling against an 800-high reference: 400 on a 1920-high screen gives 960.
	/// </summary>
	public static float getY(float valY){
		float ratioY=valY/800f*100;	
		return  ratioY/100f * Screen.height; 
	}
	/// <summary>
	/// True only in the frame Escape goes down, so holding the key does not repeat it.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}



	/// <summary>
	/// Same formula as getX, so both give identical results.
	/// </summary>
	public static float percX(float valX){
		float ratioX=valX/480f*100;	
		return  ratioX/100f * Screen.width; 
	}
	public static float percY(float valY){
		float ratioY=valY/800f*100;	
		return  ratioY/100f * Screen.height; 
	}

	/// <summary>
	/// pTime is one leg; with pingPong iTween scales to the target, back to the start scale, and
	/// repeats. Targets are scale values, not multipliers.
	/// </summary>
	public static void ZoomInOutModifier(GameObject pGameObject,float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ){
		iTween.ScaleTo(pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,"time",pTime,"loopType",iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Picks one of 15 fixed RGB triples by index; 0 or any value outside 1 to 15 leaves the
	/// sprite's color untouched.
	/// </summary>
	public static void setSpriteColor(tk2dSprite sprite, int colorNum){	
		if(colorNum == 0){}
		else if(colorNum == 1){ changeSpriteColor(sprite ,255,255,255);}
		else if(colorNum == 2){ changeSpriteColor(sprite , 44,26,255);}
		else if(colorNum == 3){ changeSpriteColor(sprite ,218, 6,19);}
		else if(colorNum == 4){ changeSpriteColor(sprite ,199, 9,127);}
		else if(colorNum == 5){ changeSpriteColor(sprite ,129, 89,80);}
		else if(colorNum == 6){ changeSpriteColor(sprite ,254, 166,255);}
		else if(colorNum == 7){ changeSpriteColor(sprite ,231, 217,81);}
		else if(colorNum == 8){ changeSpriteColor(sprite ,226, 188,140);}
		else if(colorNum == 9){ changeSpriteColor(sprite ,13, 159,142);}
		else if(colorNum == 10){ changeSpriteColor(sprite ,232, 77,235);}
		else if(colorNum == 11){ changeSpriteColor(sprite ,42, 129,204);}
		else if(colorNum == 12){ changeSpriteColor(sprite ,186, 0,226);}
		else if(colorNum == 13){ changeSpriteColor(sprite ,66, 219,56);}
		else if(colorNum == 14){ changeSpriteColor(sprite ,248, 122,85);}
		else if(colorNum == 15){ changeSpriteColor(sprite ,255, 168,130);}
		
	}
	
	/// <summary>
	/// Divides each 0 to 255 channel by 255 because Color takes 0 to 1; 44 becomes about 0.173.
	/// Alpha is not passed, so it is set to 1.
	/// </summary>
	public static void changeSpriteColor(tk2dSprite sprite , float rValue , float gValue , float bValue){
		float rPer =  rValue / 255;
		float gPer =  gValue / 255;
		float bPer =  bValue / 255;		
		
		sprite.color = new Color(rPer,gPer,bPer);
	}
	
	/// <summary>
	/// Clears only backgrounds 7, 8 and 9; unlockAll does not call this.
	/// </summary>
	public static void unlockBg(){
		PlayerPrefsX.SetBool("BG_7_LOCKED",false);
		PlayerPrefsX.SetBool("BG_8_LOCKED",false);
		PlayerPrefsX.SetBool("BG_9_LOCKED",false);
	}
	
	/// <summary>
	/// Every item group clears indexes 3, 4, 6, 7, 9, 10, 14 and 15; other indexes keep their
	/// stored value, and repeated calls change nothing.
	/// </summary>
	public static void unlockTie(){
		PlayerPrefsX.SetBool("TIE_3_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_4_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_6_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_7_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_9_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_10_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_14_LOCKED",false);
		PlayerPrefsX.SetBool("TIE_15_LOCKED",false);
	}
	public static void unlockNailcolor(){
		PlayerPrefsX.SetBool("NAILCOLOR_3_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_4_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_6_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_7_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_9_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_10_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_14_LOCKED",false);
		PlayerPrefsX.SetBool("NAILCOLOR_15_LOCKED",false);
	}
	public static void unlockWing(){
		PlayerPrefsX.SetBool("WING_3_LOCKED",false);
		PlayerPrefsX.SetBool("WING_4_LOCKED",false);
		PlayerPrefsX.SetBool("WING_6_LOCKED",false);
		PlayerPrefsX.SetBool("WING_7_LOCKED",false);
		PlayerPrefsX.SetBool("WING_9_LOCKED",false);
		PlayerPrefsX.SetBool("WING_10_LOCKED",false);
		PlayerPrefsX.SetBool("WING_14_LOCKED",false);
		PlayerPrefsX.SetBool("WING_15_LOCKED",false);
	}
	public static void unlockHat(){
		PlayerPrefsX.SetBool("HAT_3_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_4_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_6_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_7_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_9_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_10_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_14_LOCKED",false);
		PlayerPrefsX.SetBool("HAT_15_LOCKED",false);
	}
	public static void unlockRing(){
		PlayerPrefsX.SetBool("RING_3_LOCKED",false);
		PlayerPrefsX.SetBool("RING_4_LOCKED",false);
		PlayerPrefsX.SetBool("RING_6_LOCKED",false);
		PlayerPrefsX.SetBool("RING_7_LOCKED",false);
		PlayerPrefsX.SetBool("RING_9_LOCKED",false);
		PlayerPrefsX.SetBool("RING_10_LOCKED",false);
		PlayerPrefsX.SetBool("RING_14_LOCKED",false);
		PlayerPrefsX.SetBool("RING_15_LOCKED",false);
	}
	public static void unlockGlasses(){
		PlayerPrefsX.SetBool("GLASSES_3_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_4_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_6_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_7_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_9_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_10_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_14_LOCKED",false);
		PlayerPrefsX.SetBool("GLASSES_15_LOCKED",false);
	}
	public static void unlockBracelet(){
		PlayerPrefsX.SetBool("BRACELET_3_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_4_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_6_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_7_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_9_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_10_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_14_LOCKED",false);
		PlayerPrefsX.SetBool("BRACELET_15_LOCKED",false);
	}
	public static void unlockStick(){
		PlayerPrefsX.SetBool("STICK_3_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_4_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_6_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_7_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_9_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_10_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_14_LOCKED",false);
		PlayerPrefsX.SetBool("STICK_15_LOCKED",false);
	}
	
	/// <summary>
	/// Order does not matter, since each unlock writes its own keys.
	/// </summary>
	public static void unlockAll(){
		unlockTie();
		unlockHat();
		unlockGlasses();
		unlockBracelet();
		unlockNailcolor();
		unlockRing();
		unlockWing();
		unlockStick();
	}
	

}
