/*
 * Creates shadow quads that all share one material, built lazily on the first call. Each call
 * makes a "Shadow" GameObject with a centered rect mesh, parents it, and sets its width. UnLoad
 * drops the shared material so the next call builds it again.
 */
using UnityEngine;

/// <summary>
/// 그림자로 사용되는 간단한 파일
/// </summary>
public class ShadowSimple : CachingMonoBehaviour
{
    /// 셰이더 사용을 위해 공통으로 사용되는 머티리얼
    static Material _mtrlShare = null;

    public static ShadowSimple CreateShadowSimple( Transform trParent, float width )
    {
        ShadowSimple cmp = null;

        if( _mtrlShare == null )
        {
            _mtrlShare = new Material( Shader.Find("SR/ShadowVertexColor") ); ;
            _mtrlShare.mainTexture = SR_Global.Resource_Load_Texture2D("Graphic/InGame/shadow");

            if( _mtrlShare.HasProperty("_ShadowIntensity") )
            {
                _mtrlShare.SetFloat( "_ShadowIntensity", MapStageInfoMgr.shadowIntensity );
            }
        }

        GameObject goNewForSimple = new GameObject( "Shadow" );
        cmp = goNewForSimple.AddComponent<ShadowSimple>();

        Util.AddRectMeshCenterPivot(cmp.cachingGO, _mtrlShare, 0, 0.5f, 0.175f, true);
        
        Transform goTr = cmp.cachingTR;
        goTr.parent = trParent;
        // The local z of 500 moves the shadow along the parent's z axis, away from the parent's
        // origin.
        goTr.localPosition = new Vector3( 0f, 0f, 500f );
        goTr.localRotation = Quaternion.identity;

        cmp.SetWidth( width );
        return cmp;
    }

    public static void UnLoad()
    {
        _mtrlShare = null;
    }

    public void SetWidth( float w )
    {
        // Width scales x and y equally, so the quad keeps its proportions.
        cachingTR.localScale = new Vector3( w, w, 1f );
    }
}
