/*
 * Maps a route name to a Dialoguer dialogue and starts it. DialogueRun compares the string against
 * a fixed list and sets DialogueSystem's _Dialog to the matching DialoguerDialogues member. For
 * some routes it first changes the character's outfit through LevelSystem. Whatever matched, it
 * ends by calling DialogueSystem.DialogueRun. A name that is not in the list leaves _Dialog
 * unchanged, so the dialogue selected before is the one that starts.
 */
using UnityEngine;

public class RouteManager : MonoBehaviour {

	public static RouteManager RMInstance;

	/// <summary>
	/// Only the first instance becomes RMInstance, and later instances leave the static reference
	/// as it is.
	/// </summary>
	void Awake()
	{
		if (RMInstance == null)
		{
			RMInstance = this;
		}
	}
		
	/// <summary>
	/// Names must match exactly, including case. EndingManager passes LoveCostume, SuaEnding and
	/// BadEnding2 here for its endings.
	/// </summary>
	public void DialogueRun (string RouteForLevel)
	{
		// FirstMeet sets the atlas and the outfit name, but unlike the other outfit routes it does
		// not call ClothChangeActionInLevel.
		if(RouteForLevel == "FirstMeet") 			{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.FirstTraining;
														LevelSystem.LevelInstance.ClothAtlasChange(1);
														LevelSystem.LevelInstance.ClothNameInLevel="cswimsuit";
														}
		else if(RouteForLevel == "AboutMatch") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AboutMatch;}
		else if(RouteForLevel == "CoachSkill") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.CoachSkill;}
		else if(RouteForLevel == "CoachMind") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.CoachMind;}
		else if(RouteForLevel == "AboutMassage") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AboutMassage;}
		else if(RouteForLevel == "ContractCondition") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.ContractCondition;}
		else if(RouteForLevel == "AboutRival") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AboutRival;}
		else if(RouteForLevel == "AboutMatch2") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AboutMatch2;}
		else if(RouteForLevel == "CommonTalk") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.CommonTalk;}
		else if(RouteForLevel == "AppearSua") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AppearSua;}
		else if(RouteForLevel == "QuestionSul") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.QuestionSul;}
		else if(RouteForLevel == "BikiniEvent2") 	{LevelSystem.LevelInstance.ClothAtlasChange(2);
														LevelSystem.LevelInstance.ClothNameInLevel="cbikini";
														// ClothChangeActionInLevel applies the atlas and
														// outfit name set by the two calls before it, so
														// those calls must come first.
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														// The dialogue is assigned after the apply and
														// before the revert, so the bikini has already been
														// applied when the dialogue starts.
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BikiniEvent2;
														// The atlas and name are set back to 1 and cswimsuit
														// without another ClothChangeActionInLevel call. The
														// stored values return to the swimsuit, while the
														// last outfit applied is the bikini.
														LevelSystem.LevelInstance.ClothAtlasChange(1);
														LevelSystem.LevelInstance.ClothNameInLevel="cswimsuit";}
		else if(RouteForLevel == "AppearRoy") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AppearRoy;}
		else if(RouteForLevel == "BeforeMatch") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BeforeMatch;}
		else if(RouteForLevel == "AfterMatch") 		{LevelSystem.LevelInstance.ClothAtlasChange(2);
														// AfterMatch and ThanksCoach switch to the bikini on
														// atlas 2 and keep it, with no revert afterwards.
														LevelSystem.LevelInstance.ClothNameInLevel="cbikini";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AfterMatch;}
		else if(RouteForLevel == "TalkSua") 		{LevelSystem.LevelInstance.ClothAtlasChange(1);
														// TalkSua and FinalDay apply the swimsuit from atlas
														// 1 before their dialogue.
														LevelSystem.LevelInstance.ClothNameInLevel="cswimsuit";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.TalkSua;}
		else if(RouteForLevel == "MassageTalk") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.MassageTalk;}
		else if(RouteForLevel == "PleaseSua") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.PleaseSua;}
		else if(RouteForLevel == "ClothDesigner") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.ClothDesigner;}
		else if(RouteForLevel == "HelpRoi") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.HelpRoi;}
		else if(RouteForLevel == "AboutSua") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AboutSua;}
		else if(RouteForLevel == "Lingerie") 		{LevelSystem.LevelInstance.ClothAtlasChange(2);
														// Lingerie follows the same pattern as BikiniEvent2:
														// csailor on atlas 2 is applied, then the stored
														// values are set back to atlas 1 and cswimsuit
														// without being applied.
														LevelSystem.LevelInstance.ClothNameInLevel="csailor";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.Lingerie;
														LevelSystem.LevelInstance.ClothAtlasChange(1);
														LevelSystem.LevelInstance.ClothNameInLevel="cswimsuit";}
		else if(RouteForLevel == "SecondMatch") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SecondMatch;}
		else if(RouteForLevel == "IngMatch") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.IngMatch;}
		else if(RouteForLevel == "EndMatch") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.EndMatch;}
		else if(RouteForLevel == "ThanksCoach") 	{LevelSystem.LevelInstance.ClothAtlasChange(2);
														LevelSystem.LevelInstance.ClothNameInLevel="cbikini";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.ThanksCoach;}
		else if(RouteForLevel == "FinalDay") 		{LevelSystem.LevelInstance.ClothAtlasChange(1);
														LevelSystem.LevelInstance.ClothNameInLevel="cswimsuit";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.FinalDay;}
		else if(RouteForLevel == "SulProposal") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulProposal;}
		else if(RouteForLevel == "SulThinkHR") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulThinkHR;}
		else if(RouteForLevel == "SulThinkHR2") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulThinkHR2;}
		else if(RouteForLevel == "SulConfession") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulConfession;}
		else if(RouteForLevel == "BabyBird") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BabyBird;}
		else if(RouteForLevel == "ProvSua") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.ProvSua;}
		else if(RouteForLevel == "SulCheck") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulCheck;}
		else if(RouteForLevel == "SuaProposal") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SuaProposal;}
		else if(RouteForLevel == "SulCheck2") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SulCheck2;}
		else if(RouteForLevel == "RevengeMatch") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.RevengeMatch;}
		else if(RouteForLevel == "ReturnHappy") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.ReturnHappy;}
		else if(RouteForLevel == "DisappearSul") 	{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.DisappearSul;}
		else if(RouteForLevel == "SuaEnding") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.SuaEnding;}
		else if(RouteForLevel == "BadCoach") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BadCoach;}
		else if(RouteForLevel == "HenSul") 			{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.HenSul;}
		else if(RouteForLevel == "TestingSua") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.TestingSua;}
		else if(RouteForLevel == "AfterTest") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.AfterTest;}
		else if(RouteForLevel == "BadEnding1") 		{LevelSystem.LevelInstance.ClothAtlasChange(1);
														// BadEnding1 applies conepiece from atlas 1.
														LevelSystem.LevelInstance.ClothNameInLevel="conepiece";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BadEnding1;}
		else if(RouteForLevel == "LoveCostume") 	{LevelSystem.LevelInstance.ClothAtlasChange(2);
														// LoveCostume, the route used for HappyEnding,
														// applies cwitch from atlas 2.
														LevelSystem.LevelInstance.ClothNameInLevel="cwitch";
														LevelSystem.LevelInstance.ClothChangeActionInLevel();
														DialogueSystem.DSInstance._Dialog = DialoguerDialogues.LoveCostume;}
		else if(RouteForLevel == "BadEnding2") 		{DialogueSystem.DSInstance._Dialog = DialoguerDialogues.BadEnding2;}

		// This runs for every name, matched or not, after any outfit steps, so an outfit is always
		// applied before the dialogue starts.
		DialogueSystem.DSInstance.DialogueRun();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
