/*
 * Event page used for NOTICE events; it adds nothing to UI_Event_Contents.
 */
using UnityEngine;



public class UI_Event_NoticeContents : UI_Event_Contents
{
}
