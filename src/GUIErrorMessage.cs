/*
 * Shows an error panel with its text and header upper-cased, unless either starts with '%'. The
 * commit button is enabled only when a broadcast message name is given, and that name is stored on
 * its GUISimpleBroadcastMessage. Start hides the panel.
 */
using UnityEngine;

using I2.Loc;

public class GUIErrorMessage : MonoBehaviour 
{
	public const string RU_CHECK_CONNECTION_TEXT = "ПРОВЕРЬТЕ ВАШЕ ИНТЕРНЕТ-СОЕДИНЕНИЕ";
	public const string EN_CHECK_CONNECTION_TEXT = "CHECK YOUR INTERNET CONNECTION";
	public const string RU_ERROR_HEAD = "ОШИБКА";
	public const string EN_ERROR_HEAD = "ERROR";

	public tk2dTextMesh text;
	public tk2dTextMesh head;

	public GameObject message;

	public ButtonColorControler commit;
	// Use this for initialization
	void Start () 
	{
		Initialize();
		HideMessage();
	}

	public static void ShowMessage(string errorText, string errorHead="", string sendMsg = "")
	{
		// Uses the first GUIErrorMessage found in the scene; with none present, calling Msg throws
		// a NullReferenceException.
		FindObjectOfType<GUIErrorMessage>().Msg(errorText, errorHead, sendMsg);
	}

	void Msg(string msg, string hd, string sendMsg = "")
	{
		message.SetActive(true);
		if(msg.Length > 0 && msg[0]=='%')
			text.text = msg;
		else
			text.text = msg.ToUpper();

		if(hd.Length > 0 && hd[0]=='%')
			head.text = hd;
		else
			head.text = hd.ToUpper();

		commit.SetMe(sendMsg!=string.Empty);
		commit.GetComponent<GUISimpleBroadcastMessage>().message = sendMsg;
	}

	void HideMessage()
	{
		message.SetActive(false);
	}

	void Initialize()
	{

	}
}
