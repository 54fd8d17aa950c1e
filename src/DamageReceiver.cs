/*
 * Holds one player's health, skill meter, lives and power-up states, and draws that player's HUD.
 * Lives are kept in PlayerPrefs under a key chosen by PlayerNum, loaded half a second after start
 * and written back every frame after that. Update clamps values, recharges the skill meter and
 * reports its ready state by SendMessage. ApplyDamage and Die handle hits and death, and the Mega
 * and Mini coroutines send grow or shrink messages, wait, then flip their flags.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class DamageReceiver : MonoBehaviour
{
		public Transform PlayerObj;
		public float MaxSkillpoints = 100;
		public float Skillpoints  = 100;
		/// <summary>
		/// Added once per frame, not per second, while Time.timeScale is 1; at the defaults an
		/// empty meter refills in 400 frames.
		/// </summary>
		public float SkillRechargePerSec = 0.25f;
		/// <summary>
		/// The HUD health bar uses a fixed range of 0 to 4, whatever this value is.
		/// </summary>
		public int maximumhitPoints = 4;
		public int playerhitpoints  = 4;
		public bool isDead  = false;
		public Texture PlayerBox;
		public Texture Damagenotice;
		public bool DmgNotice = false;
		public bool Invincible = false;
		public bool Mega = false;
		public bool Mini = false;
		public bool Growing  = false;
		public bool Shrinking  = false;
		public Transform PlayerArea;
		public int TotalLives = 0;
		/// <summary>
		/// Stays false until Start has loaded the saved lives, so SaveLives cannot overwrite the
		/// stored count with the initial 0.
		/// </summary>
		public bool LivesCounting  = false;
		public int PlayerNum  = 1;
		public int drawDepth  = 0;
		public int CheckPointReached = 0;
		private bool GUIDisabled = false;
		public Font TheFont;
		public int PlayerCount = 1;
	
		public virtual void DisableGUI()
		{
				GUIDisabled = true;
		}
	
		public virtual void EnableGUI()
		{
				GUIDisabled = false;
		}

		public virtual void ExtraLife()
		{
				TotalLives += 1;
		}

		/// <summary>
		/// MinusLife saves at once, while ExtraLife and Revived rely on the SaveLives call in the
		/// next Update.
		/// </summary>
		public virtual void MinusLife()
		{
				TotalLives -= 1;
				SaveLives();
		}       
		
		public virtual void RemoveDamage()
		{
				playerhitpoints = maximumhitPoints;
		}
		
		 public virtual void Goodheal()
		{
				playerhitpoints += 2;
		}
		
		public virtual void Decentheal()
		{
				playerhitpoints++;
		}       
		
		public virtual void RemoveSkillPoints()
		{
				Skillpoints  = 0;
		}

 
		 public virtual IEnumerator Start()
		{
				// PlayerNum is read only after this delay, so a Player1 to Player4 call arriving
				// within it still picks the matching lives key.
				yield return new WaitForSeconds(0.5f);
		if ((PlayerNum )== (1)) {
				TotalLives = PlayerPrefs.GetInt("TotalLives");
		}
		if ((PlayerNum )== (2)) {
				TotalLives = PlayerPrefs.GetInt("TotalLives2");
		}
		if ((PlayerNum )== (3)) {
				TotalLives = PlayerPrefs.GetInt("TotalLives3");
		}
		if ((PlayerNum )== (4)) {
				TotalLives = PlayerPrefs.GetInt("TotalLives4");
		}
				LivesCounting = true;
		}
		
		public virtual void SaveLives()
		{
		if (LivesCounting) {
		if ((PlayerNum )== (1)) {
				PlayerPrefs.SetInt("TotalLives", TotalLives);
		}
		if ((PlayerNum )== (2)) {
				PlayerPrefs.SetInt("TotalLives2", TotalLives);
		}
		if ((PlayerNum )== (3)) {
				PlayerPrefs.SetInt("TotalLives3", TotalLives);
		}
		if ((PlayerNum )== (4)) {
				PlayerPrefs.SetInt("TotalLives4", TotalLives);
		}
		}
		}

		 public virtual void Update()
		{
		CheckPointReached = PlayerPrefs.GetInt("HasReachedCheckPoint");
		SaveLives();
		if (playerhitpoints > maximumhitPoints) {
				playerhitpoints = maximumhitPoints;
		}
		if (playerhitpoints == 0) {
				Die();
		}
		// With the defaults, at 99.5 points both messages go out in the same frame: above 99 sends
		// SkillpointsReady, below 100 sends SkillpointsUnReady and adds 0.25, giving 99.75; only
		// at exactly 100 is Ready sent alone.
		if (Skillpoints > MaxSkillpoints - 1) {
				gameObject.SendMessage("SkillpointsReady");
		}
		if (Skillpoints < MaxSkillpoints) {
		if (Time.timeScale == 1) {
				gameObject.SendMessage("SkillpointsUnReady");
				Skillpoints += SkillRechargePerSec;
		}
		}
		if (Skillpoints > MaxSkillpoints) {
				Skillpoints = MaxSkillpoints;
		}
		if (Growing) {
				// Grows 0.1 on each axis every frame for as long as Growing stays true.
				transform.localScale = transform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
		}
		// Reapplied every frame, so UnInvincible has no lasting effect while Mega is set; UnMega
		// clears both flags.
		if (Mega) {
				Invincible = true;
		}
		// A value of -1 becomes 0 here, and the zero check at the top of the next Update then
		// calls Die.
		if ((playerhitpoints) == ((-1))) {
				playerhitpoints = 0;
			}
	}
		
		
		 public virtual IEnumerator ApplyDamage(float damage)
		{
		// Each hit removes one point and grants four seconds of invincibility, and hits during
		// that window are ignored. Example: at 1 point a hit leaves 0 and calls Die.
		if (Invincible == false) {
		if (playerhitpoints < 0) {
				yield break;
		}
				playerhitpoints--;
				Invincible = true;
				DmgNotice = true;
		if (playerhitpoints <= 0) {
				Die();
		}
				gameObject.SendMessage("PlayHurtSound");
				// When the wait ends, Invincible is cleared unconditionally, which also ends
				// invincibility granted by another source during these four seconds.
				yield return new WaitForSeconds(4);
				Invincible = false;
				DmgNotice = false;
		}
	}
		
		 [RPC]
		public virtual void OnGUI()
		{
				// Positions are fixed pixel coordinates per PlayerNum, while sizes scale with the
				// screen; on a 1920-pixel-wide screen the skill bar is 192 pixels wide. DisableGUI
				// hides everything drawn here.
				GUI.depth = drawDepth;
				GUIStyle guiStyle = new GUIStyle((GUIStyle) "label");
				guiStyle.fontSize = 30;
				guiStyle.normal.textColor = Color.black;
				guiStyle.font = TheFont;
				useGUILayout = false;
		if (!GUIDisabled) {
		if ((PlayerNum )== (1)) {
				GUI.backgroundColor = Color.yellow;
				GUI.HorizontalScrollbar(new Rect(50, 840, (Screen.width / 10), (Screen.height / 13)), 0, Skillpoints, 0, MaxSkillpoints);
				GUI.Label(new Rect(60, 790, (Screen.width / 6), (Screen.height / 12)), "Player 1", guiStyle);
				GUI.backgroundColor = Color.green;
				GUI.HorizontalScrollbar(new Rect(50, 820, (Screen.width / 9), (Screen.height / 13)), 0, playerhitpoints, 0, 4);
				guiStyle.fontSize = 30;
				GUI.Label(new Rect(200, 930, (Screen.width / 1), (Screen.height / 1)), "x" + TotalLives, guiStyle);
		}
		if ((PlayerNum )== (2)) {
				GUI.backgroundColor = Color.yellow;
				GUI.HorizontalScrollbar(new Rect(450, 840, (Screen.width / 10), (Screen.height / 13)), 0, Skillpoints, 0, MaxSkillpoints);
				GUI.Label(new Rect(460, 790, (Screen.width / 6), (Screen.height / 12)), "Player 2", guiStyle);
				GUI.backgroundColor = Color.green;
				GUI.HorizontalScrollbar(new Rect(450, 820, (Screen.width / 9), (Screen.height / 13)), 0, playerhitpoints, 0, 4);
				guiStyle.fontSize = 30;
				GUI.Label(new Rect(600, 930, (Screen.width / 1), (Screen.height / 1)), "x" + TotalLives, guiStyle);
		}
		if ((PlayerNum )== (3)) {
				GUI.backgroundColor = Color.yellow;
				GUI.HorizontalScrollbar(new Rect(1030, 840, (Screen.width / 10), (Screen.height / 13)), 0, Skillpoints, 0, MaxSkillpoints);
				GUI.Label(new Rect(1040, 790, (Screen.width / 6), (Screen.height / 12)), "Player 3", guiStyle);
				GUI.backgroundColor = Color.green;
				GUI.HorizontalScrollbar(new Rect(1030, 820, (Screen.width / 9), (Screen.height / 13)), 0, playerhitpoints, 0, 4);
				guiStyle.fontSize = 30;
				GUI.Label(new Rect(1180, 930, (Screen.width / 1), (Screen.height / 1)), "x" + TotalLives, guiStyle);
		}
		if ((PlayerNum )== (4)) {
				GUI.backgroundColor = Color.yellow;
				GUI.HorizontalScrollbar(new Rect(1430, 840, (Screen.width / 10), (Screen.height / 13)), 0, Skillpoints, 0, MaxSkillpoints);
				GUI.Label(new Rect(1440, 790, (Screen.width / 6), (Screen.height / 12)), "Player 4", guiStyle);
				GUI.backgroundColor = Color.green;
				GUI.HorizontalScrollbar(new Rect(1430, 820, (Screen.width / 9), (Screen.height / 13)), 0, playerhitpoints, 0, 4);
				guiStyle.fontSize = 30;
				GUI.Label(new Rect(1580, 930, (Screen.width / 1), (Screen.height / 1)), "x" + TotalLives, guiStyle);
		}
		// The damage panel shows for the four seconds that DmgNotice stays true after a hit.
		if (DmgNotice) {
		if ((PlayerNum )== (1)) {
				GUI.DrawTexture(new Rect(50, 600, (Screen.width / 9), (Screen.height / 5)), Damagenotice);
		}
		if ((PlayerNum )== (2)) {
				GUI.DrawTexture(new Rect(450, 600, (Screen.width / 9), (Screen.height / 5)), Damagenotice);
		}
		if ((PlayerNum )== (3)) {
				GUI.DrawTexture(new Rect(1030, 600, (Screen.width / 9), (Screen.height / 5)), Damagenotice);
		}
		if ((PlayerNum )== (4)) {
				GUI.DrawTexture(new Rect(1430, 600, (Screen.width / 9), (Screen.height / 5)), Damagenotice);
		}
		}
		}
	}
		
		public virtual void Die()
		{
		// Runs at most once until Revived clears isDead, and only when hit points are exactly 0.
		if (isDead == false) {
		if (playerhitpoints == 0) {
				gameObject.SendMessage("PlayerIsDead");
				isDead = true;
		}
		}
	}
	
		 public virtual void Kill()
		{
				playerhitpoints = 0;
		}
		
		/// <summary>
		/// Mega takes effect one second after the grow message and lasts until UnMega; while it is
		/// set, Update keeps Invincible true.
		/// </summary>
		public virtual IEnumerator IsMega()
		{
		PlayerObj.SendMessage("Grow");
				yield return new WaitForSeconds(1);
				Mega = true;
				gameObject.SendMessage("YouAreMega");
				PlayerArea.SendMessage("Mega");
	}
		
		public virtual IEnumerator IsMegaTimed()
		{
		PlayerObj.SendMessage("Grow");
				yield return new WaitForSeconds(1);
				Mega = true;
				PlayerArea.SendMessage("Mega");
				gameObject.SendMessage("YouAreMega");
				// Mega lasts 15 seconds after taking effect, then UnMega shrinks the player back
				// and clears both Mega and Invincible.
				yield return new WaitForSeconds(15);
				StartCoroutine(UnMega());
	}
		
		public virtual IEnumerator UnMega()
		{
		PlayerObj.SendMessage("Shrink");
				yield return new WaitForSeconds(1);
				gameObject.SendMessage("YouAreNotMega");
				PlayerArea.SendMessage("UnMega");
				Mega = false;
				Invincible = false;
		}
		
		public virtual IEnumerator IsMini()
		{
		PlayerObj.SendMessage("Shrink2");
				yield return new WaitForSeconds(1);
				Mini = true;
				gameObject.SendMessage("YouAreMini");
	}
		
		public virtual IEnumerator IsMiniTimed()
		{
		// Mini takes effect one second after the shrink message and lasts 35 seconds before UnMini
		// grows the player back.
		PlayerObj.SendMessage("Shrink2");
				yield return new WaitForSeconds(1);
				Mini = true;
				gameObject.SendMessage("YouAreMini");
				yield return new WaitForSeconds(35);
				StartCoroutine(UnMini());
	}
		
		public virtual IEnumerator UnMini()
		{
		PlayerObj.SendMessage("Grow2");
				yield return new WaitForSeconds(1);
				gameObject.SendMessage("YouAreNotMini");
				Mini = false;
		}
		
		public virtual void IsInvincible()
		{
				Invincible = true;
		}
		
		public virtual IEnumerator IsInvincibleTimed()
		{
				Invincible = true;
				yield return new WaitForSeconds(5);
				UnInvincible();
	}
		
		public virtual void UnInvincible()
		{
				Invincible = false;
		}
		
		public virtual void Revived()
		{
				// Restores full health and spends a life; the lower count is persisted by
				// SaveLives in the next Update.
				isDead = false;
				playerhitpoints = maximumhitPoints;
				TotalLives--;
		}
		
		public virtual void FullView()
		{
				// The view methods only set PlayerCount: 1 for full view, 2 for the HalfView pair,
				// 3 for HalfView3, FourthView33 and FourthView44, and 4 for the other FourthView
				// ones.
				PlayerCount = 1;
		}
		
		public virtual void HalfView()
		{
				PlayerCount = 2;
		}
		
		public virtual void HalfView2()
		{
				PlayerCount = 2;
		}
		
		public virtual void FourthView()
		{
				PlayerCount = 4;
		}
		
		public virtual void FourthView2()
		{
				PlayerCount = 4;
		}
		
		public virtual void FourthView3()
		{
				PlayerCount = 4;
		}  
		
		public virtual void FourthView4()
		{
				PlayerCount = 4;
		}  
		
		public virtual void HalfView3()
		{
				PlayerCount = 3;
		}
		
		public virtual void FourthView33()
		{
				PlayerCount = 3;
		}
				
		public virtual void FourthView44()
		{
				PlayerCount = 3;
		}
		
		 [RPC]
		public virtual void Player1()
		{
				// PlayerNum picks both the saved lives key and the HUD column; values outside 1 to
				// 4 draw nothing and save nothing.
				PlayerNum = 1;
		}
		
		 [RPC]
		public virtual void Player2()
		{
				PlayerNum = 2;
		}
		
		 [RPC]
		public virtual void Player3()
		{
				PlayerNum = 3;
		}
		
		 [RPC]
		public virtual void Player4()
		{
				PlayerNum = 4;
		}
		
		public virtual void Main()
		{
		}

}
