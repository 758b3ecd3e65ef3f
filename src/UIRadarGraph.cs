using UnityEngine;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

/// <summary>
/// Draws a filled radar polygon as a triangle fan around vec_Center, with each spoke of lstVerices
/// scaled by its data count.
/// </summary>
public class UIRadarGraph : CachingMonoBehaviour
{
	[SerializeField] MeshRenderer						meshRenderer;
	[SerializeField] MeshFilter							trailMaterial;
	[SerializeField] int								iRenderQueue;

	// Default 값의 경우 데이터 카운트가 0 인 경우에도 최소한의 모양을 보여주기 위해 필요하다.
	// Default 값은 0 ~ 1 사이의 %로 나타낸다
	[SerializeField] float								fDefault_per;
	
    [SerializeField] List<Vector3>						lstVerices;
	// Vertice 에서 중앙값은 카운트와 관계없이 0이라는
	// 벡터값을 가지므로 별도로 보관하여 그린다.
	[SerializeField] Vector3							vec_Center;
	
	void Awake()
	{
        if(meshRenderer == null)
		    meshRenderer = cachingGO.AddComponent<MeshRenderer>();
        
        if(trailMaterial == null)
		    trailMaterial = cachingGO.AddComponent<MeshFilter>();
		
		// renderQueue lets the mesh be ordered against NGUI panels, which sort by render queue.
		meshRenderer.material.renderQueue = iRenderQueue;
	}
	
	protected override void OnDestroy ()
	{
		meshRenderer = null;
		trailMaterial = null;

		base.OnDestroy();
	}
	
	// 데이터들을 받아서 실제 그림에 그려준다.
	public void OnDraw( List<int> lstDataCount )
	{
		Mesh	meshResult = new Mesh();
		List<Vector3>	lstVerices_New = new List<Vector3>();
		// 1. 모든 데이터의 카운트에서 최대값을 구해서 백분율로 변경한다.
		List<float> lstPercentage = CalPercentage( ref lstDataCount );
		
		// 2. 백분율 값을 기존 점값에 곱해서 새로운 vertice 값을 구한다.
		int iIdx = 0;
		// Spokes beyond the number of counts are dropped, so the polygon has as many points as the
		// shorter list.
		foreach( var item in lstVerices )
		{
			if( lstPercentage.Count <= iIdx )
			{
				Debug.LogError("UIRadarGraph Error : Vertices list count is bigger then percent list.");
				break;
			}
			
			lstVerices_New.Add( item * lstPercentage[ iIdx ] );
			iIdx++;
		}
		
		// 중앙값은 0을 넣어줌
		lstVerices_New.Insert( 0, vec_Center );
		
		int[]	aTriangleStep = CalTriangleStep(0, ref lstVerices_New);
		
		// Mesh에 넣어준다
		meshResult.vertices = lstVerices_New.ToArray();
		meshResult.triangles = aTriangleStep;
		meshResult.RecalculateNormals();
		
		trailMaterial.mesh = meshResult;
		
	}
	
	List<float> CalPercentage( ref List<int> lstDataCount )
	{
		List<float> lstResult = new List<float>();
		
		// 최대값을 찾에 
		int	iMax;
		iMax = 0;
		foreach( var item in lstDataCount )
		{
			if( iMax < item ) iMax = item;
		}
		
		// The result is fDefault + (count / max) * (1 - fDefault); for example with fDefault 0.2
		// and counts {5,10}, the values are 0.6 and 1.0. If every count is 0, every spoke gets
		// fDefault.
		foreach( var item in lstDataCount )
		{
			// 전체를 1로 잡았을 때, Default 값을 빼줌
			float	fResult_Rate = (float)1f - fDefault_per;
				
			// 현재 값에 대한 퍼센트 값을 구한다.
			float	fPercentage = iMax > 0 ? (float)item / iMax * fResult_Rate : 0f;
			
			// 최종 퍼센트 값을 리턴
			lstResult.Add( fDefault_per + fPercentage );
		}

		return lstResult;
	}

	// 주의!
	// 1. Vertext 리스트는 중앙에서부터 시계방향으로 정렬 되어 있어야 한다
	// 2. 중앙 값은 idx 0으로 넣어주어야 한다.
	int[] CalTriangleStep( int iCenterIndex, ref List<Vector3> lstResult )
	{
		List<int>	lstTriaStep = new List<int>();
		
		List<Vector3>	lstResult_Temp = new List<Vector3>(lstResult);
	
        // 이전 vertex idx 값
		int	iStart = lstResult.Count - 1;

		int idx = 0;
		foreach( var item in lstResult_Temp )
		{
			// 중심점에 대한 계산은 좌표에서 빼준다.
			if( idx == iCenterIndex ) {}
			else
			{
				int	iEnd;
				// The last spoke wraps around to index 1 to close the fan.
				if( idx == lstResult_Temp.Count - 1 ) iEnd = 1;
				else iEnd = idx + 1;
				
				// 시작점 확인
				if( item != vec_Center )
				{
					// 이전 Vertex와 다음 Vertex가 모두 중앙값일 때
					if( lstResult_Temp[ iStart ] == vec_Center && lstResult_Temp[ iEnd ] == vec_Center )
					{
						// GetVertices takes indices into lstVerices, which has no center, hence
						// the -1; indices out of range give zero.
						Vector3	vec_Result_1 = Vector3.Lerp( lstResult_Temp[ idx ], GetVertices( iStart - 1 ), 0.2f );
						vec_Result_1 = Vector3.Lerp( vec_Result_1, vec_Center, 0.5f );
						
						Vector3	vec_Result_2 = Vector3.Lerp( lstResult_Temp[ idx ], GetVertices( iEnd - 1 ), 0.2f );
						vec_Result_2 = Vector3.Lerp( vec_Result_2, vec_Center, 0.5f );
						
						lstResult.Add( vec_Result_1 );
						lstResult.Add( vec_Result_2 );
						
						int	iIdx_Sub_0 = lstResult.Count - 2;
						int iIdx_Sub_1 = lstResult.Count - 1;
						
						lstTriaStep.Add( 0 );
						lstTriaStep.Add( iIdx_Sub_0 );
						lstTriaStep.Add( idx );
						
						lstTriaStep.Add( 0 );
						lstTriaStep.Add( iIdx_Sub_1 );
						lstTriaStep.Add( idx );
						
						iStart = idx;
						
						idx++;
						continue;
					}

					// No triangle is emitted toward a collapsed neighbour, because that triangle
					// would have no area.
					if( lstResult_Temp[ iEnd ] != vec_Center )
					{
						lstTriaStep.Add( 0 ); 
						lstTriaStep.Add( idx ); 
						lstTriaStep.Add( iEnd );
					}
				}
                
				iStart = idx;
			}
			
			idx++;
		}

		return lstTriaStep.ToArray();
	}
    
	Vector3 GetVertices( int iIndex )
	{
		if( iIndex < 0 || lstVerices.Count <= iIndex ) return Vector3.zero;
		return lstVerices[ iIndex ];
	}
}
