using UnityEngine;

/// <summary>
/// 스프라이트 애니메이션 동기화용 이벤트 -- 프레임별 이벤트
/// </summary>
[System.Serializable]
public class SpriteAniEventFrame
{
    /*
    스프라이트에서는 프레임 이벤트를 여러개 설정못하고(타임라인 칸 하나에 1개만 설정),
    따라서, 프레임별 이벤트는 [SpriteAniEventFrame, SpriteAniEventData] 이중구조로 처리함.
    이 파일은 상위 부분인 프레임 단위.

    프레임별로 이벤트 정보를 담고 있으며, 아래에 codeType(type)별로 [SpriteAniEventData]를 담음.
    */

    //---- 설계된 상태 : 하나의 프레임 단위당 복수개의 데이터 조각들이 들어감.
    public float                timeSec;                // 프레임의 대표 시간(초값)
    /// <summary>
    /// All entries in a frame fire together, in array order.
    /// </summary>
    public SpriteAniEventData[] eventData;             // 타임 라인의 특정 시점에서 발생하는 이벤트들을 전달하는 데이터 배열
}
