/*
 * Three near-identical trigger components each run a four-option multiple-choice quiz for the
 * local player standing in their trigger. One uses arithmetic, one computer and one physics
 * questions, tied to objects named Flag, Flag2 and Flag3. Entering the trigger shows a guide, a
 * static press flag from TouchControls opens the panel, StartQuestionEasy deals a question to four
 * buttons, and a UI button calls AnswerQuestionN with its number. The result goes out as a
 * buffered Photon RPC, DidEasyCorrect or DidEasyWrong, which every client runs to clear
 * CountedAnswer on the matching flag component and set AnswerValue to 10 or -10. All three write
 * one PlayerPrefs key, isPlayerAnswering: 2 while a panel is open and 1 otherwise.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Arithmetic variant, bound to the object named "Flag", its FlagFunction component and
/// TouchControls.is_G_Pressed.
/// </summary>
[System.Serializable]
public class FlagQuestions : Photon.MonoBehaviour {

	/// <summary>
	/// QuestionsMath and AnswersMath are parallel: the answer to QuestionsMath[i] is
	/// AnswersMath[i], so both need the same length (20 here) and order. A list needs at least four
	/// answers, and they must differ, since the right button is found by comparing text.
	/// </summary>
	public string[] QuestionsMath = new string[] {"5 X 3 =", "(3 X 12) / 2 = ", "16 X (1/2) = ", "(5 - 1) / 2 =", "6 / 2 =", "14 X 2 =",
            "72 / 3 =", "81 / 9 =", "(44 - 4) / 10 =", "120 - 30 =", "85 - 15 - 5 =", "38 x 2 =", "4 x 4 x 4 =", "112 - 22 - 10 =",
            "(81/9) X 3 =", "4 x 3 x 1 =", "24 - 16 - 2 =", "20 X (1/2) =", "18 - 17 =", "5 X 7 - 5 ="};
	public Array AnswersMath = new Array("15", "18", "8", "2", "3", "28",
            "24", "9", "4", "90", "65","76", "64","80", "27", "12","6", "10", "1","30");

	/// <summary>
	/// True only while the local player's own team-tagged object is inside this trigger; it gates
	/// opening the panel, dealing a question and submitting.
	/// </summary>
	public bool AllowedToAnswer;

	/// <summary>
	/// Filled by StartQuestionEasy; chosenanswer is the text a pressed button must equal to count
	/// as correct.
	/// </summary>
	public string chosenquestions;
	public string chosenanswer;

	/// <summary>
	/// Flipped by each press in Update; CloseWindow sets it back to false so the next press opens
	/// the panel instead of closing it.
	/// </summary>
	public bool isAnswering;

	public GameObject QuestionUI;
	public UnityEngine.UI.Text QuestionText;
	public UnityEngine.UI.Text QuestionAnswerButton1;
	public UnityEngine.UI.Text QuestionAnswerButton2;
	public UnityEngine.UI.Text QuestionAnswerButton3;
	public UnityEngine.UI.Text QuestionAnswerButton4;
	public GameObject GuideText;
	public string AnsweredText;

	public Transform TheFlag;

	public Transform ThePlayer;


	/// <summary>
	/// False from opening the panel until either RPC runs; if still false when a press closes the
	/// panel, that close is sent as a wrong answer.
	/// </summary>
	public bool AnsweredQuestion;
	/// <summary>
	/// Set to 10 or -10 on every client by the RPCs.
	/// </summary>
	public float AnswerValue;

	/// <summary>
	/// Working list from which the chosen answer is removed, leaving the wrong options at its
	/// front.
	/// </summary>
	public Array AnswersMathBeta;
	public int QuestionPicked;

	public string otheranswers1;
	public string otheranswers2;
	public string otheranswers3;

	/// <summary>
	/// Holds the four options while they are dealt; it shrinks to one entry during dealing and is
	/// then refilled.
	/// </summary>
	public Array AnswersCopy = new Array();

	public int answertaken1;

	/// <summary>
	/// Field initializers run before this body, so AnswersMath is already filled here.
	/// </summary>
	public FlagQuestions () {
		AnswersMathBeta = new Array(AnswersMath);
	}

	/// <summary>
	/// Start with guide and panel hidden and the shared key at 1, meaning not answering.
	/// </summary>
	void Awake () {
		GuideText.SetActive(false);
		QuestionUI.SetActive(false);
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
	
	/// <summary>
	/// Only the local player's own networked object with a team tag counts, so others entering the
	/// trigger change nothing on this client.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.GetComponent<PhotonView>().isMine){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(true);
			AllowedToAnswer = true;
			}
		}
	}
	
	
	void OnTriggerExit (Collider other) {
		if (other.gameObject.GetComponent<PhotonView>().isMine){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(false);
			AllowedToAnswer = false;
			}
		}
	}
	
	/// <summary>
	/// Re-asserts AllowedToAnswer on each physics step inside the trigger, without touching
	/// GuideText.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			AllowedToAnswer = true;
			}
		}
	}

	/// <summary>
	/// The static press flag is cleared at once, so one press toggles the panel once, and a press
	/// made out of range is simply used up.
	/// </summary>
	void Update () {
		if(TouchControls.is_G_Pressed == true){
			TouchControls.is_G_Pressed = false;
			if (AllowedToAnswer == true) {
				isAnswering = !isAnswering;
				if (isAnswering == true) {
					GuideText.SetActive(false);
					QuestionUI.SetActive(true);
					// StartQuestionEasy runs before AnsweredQuestion is cleared; it does not read
					// that flag.
					StartQuestionEasy();
					Cursor.visible = true;
					AnsweredQuestion = false;
					Debug.Log (AnsweredQuestion);
					PlayerPrefs.SetInt("isPlayerAnswering", 2);
				} else {
					QuestionUI.SetActive(false);
					GuideText.SetActive(true);
					Cursor.visible = false;
					// A second press before choosing an answer is scored like a wrong answer.
					// AllBuffered runs the RPC on every client, this one included, and keeps it
					// for clients that join later.
					if (AnsweredQuestion == false) {
						this.GetComponent<PhotonView>().RPC("DidEasyWrong", PhotonTargets.AllBuffered);
					}
					PlayerPrefs.SetInt("isPlayerAnswering", 1);
				}
			}
		}
	}
	/// <summary>
	/// Picks a random question and deals its answer plus three other answers to the four buttons in
	/// random order.
	/// </summary>
	public void StartQuestionEasy () {
		if (AllowedToAnswer == true) {	
			// Rebuilt on every call before the chosen answer is removed from it.
			AnswersMathBeta = new Array(AnswersMath);
			// Unity's integer Random.Range excludes the maximum, so this gives 0 to 19 for 20
			// questions.
			QuestionPicked = Random.Range(0, QuestionsMath.Length);
			chosenquestions = QuestionsMath[QuestionPicked];
			chosenanswer = (string)AnswersMathBeta[QuestionPicked];
			AnswersMathBeta.RemoveAt(QuestionPicked);
			// The other options are always the first three entries left after removal. Example:
			// QuestionPicked 2 gives chosenanswer "8"; the list then starts "15", "18", "2", so
			// those become the other options.
			otheranswers1 = (string)AnswersMathBeta[0];
			otheranswers2 = (string)AnswersMathBeta[1];
			otheranswers3 = (string)AnswersMathBeta[2];
				
			QuestionText.text = chosenquestions;
				
			AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				
			// Deals without replacement. Slot 1 draws from 4 entries, slot 2 from 3 and slot 3
			// from 2, and slot 4 takes the last one, since Random.Range(0, 1) is 0. Each option
			// lands on exactly one button.
			for (int a = 0; a < 4; a++) {
				if (a == 0) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton1.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 1) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton2.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 2) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton3.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 3) {
					QuestionAnswerButton4.text = (string)AnswersCopy[Random.Range(0, AnswersCopy.length)];
					// Refilled with the four options in fixed order once the last button is set.
					AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				}
			}
		}
	}
	
	/// <summary>
	/// Called with 1 to 4 for the pressed button; any other number leaves AnsweredText from the
	/// previous submission, and that old text is compared.
	/// </summary>
	public void AnswerQuestion1 (int ButtonNumber){
	if (AllowedToAnswer == true) {	
		if (ButtonNumber == 1){ AnsweredText = QuestionAnswerButton1.text;}
		if (ButtonNumber == 2){ AnsweredText = QuestionAnswerButton2.text;}
		if (ButtonNumber == 3){ AnsweredText = QuestionAnswerButton3.text;}
		if (ButtonNumber == 4){ AnsweredText = QuestionAnswerButton4.text;}
		
		// Text equality is enough because the buttons show the list's own strings and each list's
		// answers differ.
		if (AnsweredText == chosenanswer) {
			// The RPC looks the flag up again on each client, so this lookup only sets the local
			// field.
			TheFlag = GameObject.Find("Flag").transform;
			this.GetComponent<PhotonView>().RPC ("DidEasyCorrect", PhotonTargets.AllBuffered);
			// CloseWindow resets isAnswering, so the next press opens a new question instead of
			// scoring a close.
			CloseWindow();
		} else {
			this.GetComponent<PhotonView>().RPC ("DidEasyWrong", PhotonTargets.AllBuffered);
			CloseWindow();
		}
		}
	}
	/// <summary>
	/// Runs on every client; each one finds its own object named "Flag" and clears CountedAnswer on
	/// its FlagFunction.
	/// </summary>
	[PunRPC] public void DidEasyCorrect() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag").transform;
		FlagFunction flag =  TheFlag.GetComponent<FlagFunction>();
		flag.CountedAnswer = false;
	AnswerValue = 10;
	}
	
	/// <summary>
	/// Same steps as DidEasyCorrect, except AnswerValue becomes -10.
	/// </summary>
	[PunRPC] public void DidEasyWrong() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag").transform;
		FlagFunction flag =  TheFlag.GetComponent<FlagFunction>();
		flag.CountedAnswer = false;
		AnswerValue = -10;
	}
	/// <summary>
	/// Used after a button answer; it mirrors the close branch of Update but sends no RPC, because
	/// the answer already sent one.
	/// </summary>
	public void CloseWindow () {
		isAnswering = false;
		QuestionUI.SetActive(false);
		GuideText.SetActive(true);
		Cursor.visible = false;
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
	
	
	
	
	
	
}



/// <summary>
/// Computer-knowledge variant of the same flow, bound to "Flag2", FlagFunction2 and
/// TouchControls.is_G2_Pressed.
/// </summary>
[System.Serializable]
public class FlagQuestions2 : Photon.MonoBehaviour {

	/// <summary>
	/// Same pairing rule: 15 questions and 15 distinct answers, matched by index.
	/// </summary>
	public string[] QuestionsMath = new string[] {"What is part of a database that holds only one type of information?",
            "'.MOV' extension refers usually to what kind of file?",
            "Which is a type of Electrically-Erasable  Programmable  Read-Only Memory?",
            "'DB' computer abbreviation usually means ?",
            "In the United States the television broadcast standard is...?",
            "'.JPG' extension refers usually to what kind of file?",
            "'.TXT' extension refers usually to what kind of file?",
            "The most widely used computer device is.",
            "_______ are software which is used to do particular task.",
            "Different types of modern digital computers come under which generation.",
            "One of the Input device in computer are",
            "The main working memory used by the computer are",
            "RAM stands for",
            "You are playing on a",
            "The name of this game is"};
	public Array AnswersMath = new Array("Field", "Animation/movie", "Flash", "Database",
            "NTSC", "Image", "Text", "Internal hard disk", "Program", "Fifth", 
            "Keyboard", "RAM", "Random access memory", "Mobile Device", "Golden Flag");
	public bool AllowedToAnswer;
	public string chosenquestions;
	public string chosenanswer;
	public bool isAnswering;
	public GameObject QuestionUI;
	public UnityEngine.UI.Text QuestionText;
	public UnityEngine.UI.Text QuestionAnswerButton1;
	public UnityEngine.UI.Text QuestionAnswerButton2;
	public UnityEngine.UI.Text QuestionAnswerButton3;
	public UnityEngine.UI.Text QuestionAnswerButton4;
	public GameObject GuideText;
	public string AnsweredText;
	public Transform TheFlag;
	public Transform ThePlayer;
	public bool AnsweredQuestion;
	public float AnswerValue;
	/// <summary>
	/// Starts empty and is refilled at the top of each StartQuestionEasy call.
	/// </summary>
	public Array AnswersMathBeta = new Array();
	public int QuestionPicked;
	public Array AnswersCopy = new Array();
	public string otheranswers1;
	public string otheranswers2;
	public string otheranswers3;
	public int answertaken1;

	void Awake () {
		GuideText.SetActive(false);
		QuestionUI.SetActive(false);
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
	
	void OnTriggerEnter (Collider other) {
		// Same local-player and team-tag check as in FlagQuestions.
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(true);
			AllowedToAnswer = true;
			}
		}
	}
	
	void OnTriggerExit (Collider other) {
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(false);
			AllowedToAnswer = false;
			}
		}
	}
	
	void OnTriggerStay(Collider other){
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			AllowedToAnswer = true;
			}
		}
	}


	void Update () {
		// Reads its own press flag, so a press for another flag's panel does not open this one.
		if (TouchControls.is_G2_Pressed == true){
			TouchControls.is_G2_Pressed = false;
			if (AllowedToAnswer == true) {
				isAnswering = !isAnswering;
				if (isAnswering == true) {
					GuideText.SetActive(false);
					QuestionUI.SetActive(true);
					StartQuestionEasy();
					Cursor.visible = true;
					AnsweredQuestion = false;
					PlayerPrefs.SetInt("isPlayerAnswering", 2);
				} else {
					QuestionUI.SetActive(false);
					GuideText.SetActive(true);
					Cursor.visible = false;
					// As in FlagQuestions, closing without an answer is sent as DidEasyWrong to
					// all clients, buffered.
					if (AnsweredQuestion == false) {
						this.GetComponent<PhotonView>().RPC("DidEasyWrong", PhotonTargets.AllBuffered);
					}
					PlayerPrefs.SetInt("isPlayerAnswering", 1);
				}
			}
		}
	}
	public void StartQuestionEasy () {
		if (AllowedToAnswer == true) {
			AnswersMathBeta = new Array(AnswersMath);
			
			QuestionPicked = Random.Range(0, QuestionsMath.Length);
			chosenquestions = QuestionsMath[QuestionPicked];
			
			// Example: QuestionPicked 4 gives "NTSC"; with it removed, the other options become
			// "Field", "Animation/movie" and "Flash".
			chosenanswer = (string)AnswersMathBeta[QuestionPicked];
			AnswersMathBeta.RemoveAt(QuestionPicked);
			otheranswers1 = (string)AnswersMathBeta[0];
			otheranswers2 = (string)AnswersMathBeta[1];
			otheranswers3 = (string)AnswersMathBeta[2];
				
			QuestionText.text = chosenquestions;
				
			AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				
			// Same draw from 4, 3, then 2 entries, with the last entry going to button 4.
			for (int a = 0; a < 4; a++) {
				if (a == 0) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton1.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 1) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton2.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 2) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton3.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 3) {
					QuestionAnswerButton4.text = (string)AnswersCopy[Random.Range(0, AnswersCopy.length)];
					AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				}
			}
		}
	}
	
	/// <summary>
	/// Same check as AnswerQuestion1, reported through the Flag2 RPCs.
	/// </summary>
	public void AnswerQuestion2 (int ButtonNumber){
	if (AllowedToAnswer == true) {	
		if (ButtonNumber == 1){ AnsweredText = QuestionAnswerButton1.text;}
		if (ButtonNumber == 2){ AnsweredText = QuestionAnswerButton2.text;}
		if (ButtonNumber == 3){ AnsweredText = QuestionAnswerButton3.text;}
		if (ButtonNumber == 4){ AnsweredText = QuestionAnswerButton4.text;}
		
		if (AnsweredText == chosenanswer) {
			TheFlag = GameObject.Find("Flag2").transform;
			this.GetComponent<PhotonView>().RPC ("DidEasyCorrect", PhotonTargets.AllBuffered);
			CloseWindow();
		} else {
			this.GetComponent<PhotonView>().RPC ("DidEasyWrong", PhotonTargets.AllBuffered);
			CloseWindow();
		}
		}
	}
	/// <summary>
	/// Runs on every client and clears CountedAnswer on FlagFunction2 of the object named "Flag2".
	/// </summary>
	[PunRPC] public void DidEasyCorrect() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag2").transform;
		FlagFunction2 flag =  TheFlag.GetComponent<FlagFunction2>();
		flag.CountedAnswer = false;
	AnswerValue = 10;
	}
	
	/// <summary>
	/// Same steps with AnswerValue set to -10.
	/// </summary>
	[PunRPC] public void DidEasyWrong() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag2").transform;
		FlagFunction2 flag =  TheFlag.GetComponent<FlagFunction2>();
		flag.CountedAnswer = false;
		AnswerValue = -10;
	}
	/// <summary>
	/// Writes the same isPlayerAnswering key as the other two classes, so closing any panel sets it
	/// to 1.
	/// </summary>
	public void CloseWindow () {
		isAnswering = false;
		QuestionUI.SetActive(false);
		GuideText.SetActive(true);
		Cursor.visible = false;
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
	
}


/// <summary>
/// Physics variant, bound to "Flag3", FlagFunction3 and TouchControls.is_G3_Pressed.
/// </summary>
[System.Serializable]
public class FlagQuestions3 : Photon.MonoBehaviour {

	/// <summary>
	/// 18 questions paired by index with 18 distinct answers.
	/// </summary>
	public string[] QuestionsMath = new string[] {"Nuclear sizes are expressed in a unit named",
            "Light year is a unit of",
            "Pick out the scalar quantity",
            "Sound waves in air are",
            "Magnetism at the centre of a bar magnet is",
            "Of the following properties of a wave, the one that is independent of the other is its",
            "Materials for rain-proof coats and tents owe their water-proof properties to",
            "Sound of frequency below 20 Hz is called",
            "Moment of inertia is",
            "Sound travels at the fastest speed in",
            "Light travels at the fastest speed in",
            "Optical fibre works on the",
            "Mach number is used in connection with the speed of",
            "ML 2T-2 is the dimensional formula for",
            "In which of the following industries is mica as a raw material?",
            "Radiocarbon dating technique is used to estimate the age of",
            "Identify the vector quantity from the following",
            "Minimum number of unequal vectors which can give zero resultant are"};
	public Array AnswersMath = new Array("Fermi", "distance", "pressure", "longitudinal",
            "zero", "amplitude", "surface tension", "infrasonic", "tensor", "steel",
             "vacuum", "scattering", "aircraft", "elasticity", "Electrical", "fossils",
              "Angular momentum", "three");
             
	public bool AllowedToAnswer;
	public string chosenquestions;
	public string chosenanswer;

	public bool isAnswering;

	public GameObject QuestionUI;
	public UnityEngine.UI.Text QuestionText;
	public UnityEngine.UI.Text QuestionAnswerButton1;
	public UnityEngine.UI.Text QuestionAnswerButton2;
	public UnityEngine.UI.Text QuestionAnswerButton3;
	public UnityEngine.UI.Text QuestionAnswerButton4;
	public GameObject GuideText;
	public string AnsweredText;

	public Transform TheFlag;

	public Transform ThePlayer;


	public bool AnsweredQuestion;
	public float AnswerValue;

	/// <summary>
	/// Refilled from AnswersMath at the start of each question.
	/// </summary>
	public Array AnswersMathBeta =  new Array();
	public int QuestionPicked;

	public string otheranswers1;
	public string otheranswers2;
	public string otheranswers3;

	public Array AnswersCopy = new Array();

	public int answertaken1;


	void Awake () {
		GuideText.SetActive(false);
		QuestionUI.SetActive(false);
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(true);
			AllowedToAnswer = true;
			}
		}
	}
	
	void OnTriggerExit (Collider other) {
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			GuideText.SetActive(false);
			AllowedToAnswer = false;
			}
		}
	}
	
	void OnTriggerStay(Collider other){
		if (other.gameObject.GetComponent<PhotonView>().isMine ){
			if (other.CompareTag("BlueTeam") || other.CompareTag("RedTeam")) {
			AllowedToAnswer = true;
			}
		}
	}


	void Update () {
		// Uses its own static press flag, which it clears right away like the other two.
		if (TouchControls.is_G3_Pressed == true){
			TouchControls.is_G3_Pressed = false;	
			if (AllowedToAnswer == true) {
				isAnswering = !isAnswering;
				if (isAnswering == true) {
					GuideText.SetActive(false);
					QuestionUI.SetActive(true);
					StartQuestionEasy();

					Cursor.visible = true;
					AnsweredQuestion = false;
					Debug.Log (AnsweredQuestion);
					PlayerPrefs.SetInt("isPlayerAnswering", 2);
				} else {
					QuestionUI.SetActive(false);
					GuideText.SetActive(true);
					Cursor.visible = false;
					// Closing without an answer sends the buffered wrong result, as in the other
					// classes.
					if (AnsweredQuestion == false) {
						this.GetComponent<PhotonView>().RPC("DidEasyWrong", PhotonTargets.AllBuffered);
					}
					PlayerPrefs.SetInt("isPlayerAnswering", 1);
				}
			}
		}
	}
	public void StartQuestionEasy () {
		if (AllowedToAnswer == true) {
			
			AnswersMathBeta = new Array(AnswersMath);
			
			QuestionPicked = Random.Range(0, QuestionsMath.Length);
			chosenquestions = QuestionsMath[QuestionPicked];
			
			// Example: QuestionPicked 0 gives "Fermi"; removing index 0 shifts the rest up, so the
			// other options are "distance", "pressure" and "longitudinal".
			chosenanswer = (string)AnswersMathBeta[QuestionPicked];
			AnswersMathBeta.RemoveAt(QuestionPicked);
			otheranswers1 = (string)AnswersMathBeta[0];
			otheranswers2 = (string)AnswersMathBeta[1];
			otheranswers3 = (string)AnswersMathBeta[2];
				
			QuestionText.text = chosenquestions;
				
			AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				
			// Same deal-without-replacement over four options.
			for (int a = 0; a < 4; a++) {
				if (a == 0) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton1.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 1) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton2.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 2) {
					answertaken1 = Random.Range(0, AnswersCopy.length);
					QuestionAnswerButton3.text = (string)AnswersCopy[answertaken1];
					AnswersCopy.RemoveAt(answertaken1);
				}
				if (a == 3) {
					QuestionAnswerButton4.text = (string)AnswersCopy[Random.Range(0, AnswersCopy.length)];
					AnswersCopy = new Array(chosenanswer, otheranswers1, otheranswers2, otheranswers3);
				}
			}
		}
	}
	
	/// <summary>
	/// Compares the pressed button's text with chosenanswer and reports through the Flag3 RPCs.
	/// </summary>
	public void AnswerQuestion3 (int ButtonNumber){
		if (AllowedToAnswer == true) {	
		if (ButtonNumber == 1){ AnsweredText = QuestionAnswerButton1.text;}
		if (ButtonNumber == 2){ AnsweredText = QuestionAnswerButton2.text;}
		if (ButtonNumber == 3){ AnsweredText = QuestionAnswerButton3.text;}
		if (ButtonNumber == 4){ AnsweredText = QuestionAnswerButton4.text;}
		
		if (AnsweredText == chosenanswer) {
			TheFlag = GameObject.Find("Flag3").transform;
			this.GetComponent<PhotonView>().RPC ("DidEasyCorrect", PhotonTargets.AllBuffered);
			CloseWindow();
		} else {
			this.GetComponent<PhotonView>().RPC ("DidEasyWrong", PhotonTargets.AllBuffered);
			CloseWindow();
		}
		}
	}
	/// <summary>
	/// Runs on every client and clears CountedAnswer on FlagFunction3 of the object named "Flag3".
	/// </summary>
	[PunRPC] public void DidEasyCorrect() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag3").transform;
		FlagFunction3 flag =  TheFlag.GetComponent<FlagFunction3>();
		flag.CountedAnswer = false;
	AnswerValue = 10;
	}
	
	/// <summary>
	/// Same steps with AnswerValue set to -10.
	/// </summary>
	[PunRPC] public void DidEasyWrong() {
		AnsweredQuestion = true;
		TheFlag = GameObject.Find("Flag3").transform;
		FlagFunction3 flag =  TheFlag.GetComponent<FlagFunction3>();
		flag.CountedAnswer = false;
		AnswerValue = -10;
	}
	/// <summary>
	/// Resets isAnswering so the next G3 press opens a fresh question.
	/// </summary>
	public void CloseWindow () {
		isAnswering = false;
		QuestionUI.SetActive(false);
		GuideText.SetActive(true);
		Cursor.visible = false;
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
	}
}
