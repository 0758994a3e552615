/*
 * Draws a hexagonal chart as two meshes. The first is a filled hexagon on this object: a center
 * and six rim vertices joined by six fan triangles. The second is a ring on the sibling "hexFrame"
 * under the parent, with six outer vertices at frameRadius, six inner ones at radius, and twelve
 * triangles. hexInit rebuilds both meshes collapsed onto offset and stores full-size rim positions
 * in maxPos and frameMaxPos. setMovePos reruns hexInit, then scales each rim point by a per-corner
 * ratio into movePos and frameMovePos. DefomeHex then grows the meshes from zero to those targets
 * over movingTime, so it must run after setMovePos has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class HexPanel : MonoBehaviour {
	MeshFilter mf;
	MeshFilter fMf;
	Mesh mesh;
	Mesh fMesh;
	/// <summary>
	/// Fill vertices: index 0 is the center, 1 to 6 are the rim corners.
	/// </summary>
	public Vector3[] vPos = new Vector3[7];
	/// <summary>
	/// Frame vertices: 0 to 5 lie on the outer ring at frameRadius and 6 to 11 on the inner ring at
	/// radius, in the same angle order.
	/// </summary>
	public Vector3[] frameVPos = new Vector3[12];
	/// <summary>
	/// Full-size rim positions without offset; setMovePos multiplies these by the ratios.
	/// </summary>
	public Vector3[] maxPos = new Vector3[7];
	public Vector3[] frameMaxPos = new Vector3[12];
	/// <summary>
	/// Target positions. hexInit fills them with offset included, setMovePos replaces them without
	/// offset, and DefomeHex adds offset itself.
	/// </summary>
	public Vector3[] movePos = new Vector3[7];
	public Vector3[] frameMovePos = new Vector3[12];
	/// <summary>
	/// While true, Update writes movePos and frameMovePos straight into the meshes every frame,
	/// overriding any animated state.
	/// </summary>
	public bool isUpDatesSyncMove = false;
	public float radius = 1f;
	public float frameRadius = 1f;
	public float movingTime = 0.5f;
	public Vector3 offset = new Vector3(0,0,0);
	GameObject hexFrame;
	/// <summary>
	/// hexInit's only yield is at its end, so StartCoroutine runs it to completion before Start
	/// returns and both meshes exist from then on.
	/// </summary>
	public virtual void Start () {NDebug.NDebugLog("startTIme "+Time.deltaTime);
		StartCoroutine(hexInit());
	}
	public virtual IEnumerator hexInit (){
		hexFrame = transform.parent.Find("hexFrame").gameObject;
		mf = (MeshFilter)GetComponent(typeof(MeshFilter));
		fMf = (MeshFilter)hexFrame.gameObject.GetComponent(typeof(MeshFilter));
		mesh = new Mesh();
		fMesh = new Mesh();
		mf.mesh = mesh;
		fMf.mesh = fMesh;
		
		vPos = new Vector3[7];
		frameVPos = new Vector3[12];
		vPos[0] = new Vector3(0+offset.x,0+offset.y,0+offset.z);
		for (int i = 0; i < 6; ++i)
		{
			// Corner i sits at i*60 degrees measured from +y toward +x: corner 1 at (0, radius),
			// corner 2 at (0.866*radius, 0.5*radius), so the rim runs clockwise in the x-y plane.
			movePos[i+1] = new Vector3(radius*Mathf.Sin(360*Mathf.Deg2Rad*i/6)+offset.x,radius*Mathf.Cos(360*Mathf.Deg2Rad*i/6)+offset.y,0+offset.z);
			frameMovePos[i] = new Vector3(frameRadius*Mathf.Sin(360*Mathf.Deg2Rad*i/6)+offset.x,frameRadius*Mathf.Cos(360*Mathf.Deg2Rad*i/6)+offset.y,0+offset.z);
			frameMovePos[i+6] = new Vector3(radius*Mathf.Sin(360*Mathf.Deg2Rad*i/6)+offset.x,radius*Mathf.Cos(360*Mathf.Deg2Rad*i/6)+offset.y,0+offset.z);
			
			maxPos[i+1] = new Vector3(radius*Mathf.Sin(360*Mathf.Deg2Rad*i/6),radius*Mathf.Cos(360*Mathf.Deg2Rad*i/6),0);
			frameMaxPos[i] = new Vector3(frameRadius*Mathf.Sin(360*Mathf.Deg2Rad*i/6),frameRadius*Mathf.Cos(360*Mathf.Deg2Rad*i/6),0);
			frameMaxPos[i+6] = new Vector3(radius*Mathf.Sin(360*Mathf.Deg2Rad*i/6),radius*Mathf.Cos(360*Mathf.Deg2Rad*i/6),0);
			
			// Rim vertices start collapsed onto the center, so the fill has no area until
			// animated.
			vPos[i+1] = new Vector3(0+offset.x,0+offset.y,0+offset.z);
			frameVPos[i+1] = new Vector3(0+offset.x,0+offset.y,0+offset.z);
		}
		
		mesh.vertices = vPos;
		fMesh.vertices = frameVPos;
		
		int [] triangles = new int[18];
		int t0 = 0;
		int t1 = 1;
		int t2 = 2;
		// The loop's own ++i plus the two inside advance three slots per pass, giving the fan
		// (0,1,2), (0,2,3) … (0,6,1); t1 and t2 wrap from 7 back to 1 to close the hexagon.
		for (int i = 0; i < 18; ++i)
		{
			triangles[i] = t0;
			++i;
			triangles[i] = t1;
			++t1;
			if(t1 > 6)t1 = 1;
			++i;
			triangles[i] = t2;
			++t2;
			if(t2 >6)t2 = 1;
		}
		mesh.triangles= triangles;
		
		
		int [] frameTriangles = new int[36];
		int frameTindex = 0;
		for (int i = 0; i < 36; ++i)
		{
			// Each pass writes six slots: the quad between outer corners k, k+1 and inner corners
			// k+6, k+7 as two triangles. For k = 0 that is (0,6,1) and (6,7,1).
			if(frameTindex<5)
			{
				frameTriangles[i] = frameTindex;
				++i;
				frameTriangles[i] = frameTindex+6;
				++i;
				frameTriangles[i] = frameTindex+1;
				++i;
				
				frameTriangles[i] = frameTindex+6;
				++i;
				frameTriangles[i] = frameTindex+7;
				++i;
				frameTriangles[i] = frameTindex+1;
				++frameTindex;
			}else{
				// The last quad (k = 5) wraps to outer corner 0 and inner corner 6, giving
				// (5,11,0) and (11,6,0).
				frameTriangles[i] = frameTindex;
				++i;
				frameTriangles[i] = frameTindex+6;
				++i;
				frameTriangles[i] =0;
				++i;
				
				frameTriangles[i] = frameTindex+6;
				++i;
				frameTriangles[i] =6;
				++i;
				frameTriangles[i] = 0;
			}
		}		
		fMesh.triangles = frameTriangles;
		
		
		Vector3[] normals = new Vector3[7];
		Vector2[] uv = new Vector2[7];
		// The center maps to (0.3,0.3) and the rim corners alternate between two texture points.
		uv[0] = new Vector2(0.3f,0.3f);
		Vector2[] preUV = new Vector2[]{new Vector2(0.7f,0.3f),new Vector2(0.3f,0.7f)};
		int preIndex = 0;
		for(int i = 0;i<6;++i)
		{
			uv[i+1] = preUV[preIndex];
			
			++preIndex;
			if(preIndex > 1)preIndex = 0;
			
		}
		mesh.uv = uv;
		
		// Outer ring vertices alternate along v = 0.02 and inner ring vertices along v = 0.98, so
		// the texture's height spans the frame's width.
		Vector2[] uv2 = new Vector2[12];
		Vector2[] preUV2 = new Vector2[]{new Vector2(0.02f,0.02f),new Vector2(0.98f,0.02f)};
		int preIndex2 = 0;
		for(int i = 0;i<6;++i)
		{
			uv2[i] = preUV2[preIndex2];
			
			++preIndex2;
			if(preIndex2 > 1)preIndex2 = 0;
			
		}
		preUV2[0] = new Vector2(0.02f,0.98f);
		preUV2[1] = new Vector2(0.98f,0.98f);
		preIndex2 = 0;
		for(int i = 6;i<12;++i)
		{
			uv2[i] = preUV2[preIndex2];
			
			++preIndex2;
			if(preIndex2 > 1)preIndex2 = 0;
			
		}
		fMesh.uv = uv2;
		yield return null;
	}
	
	
	
	public virtual void Update () {
		if(isUpDatesSyncMove)
		{
			mesh.vertices = movePos;
			fMesh.vertices = frameMovePos;
		}
	}
	/// <summary>
	/// Vertex 1 takes ratios[0] and vertex i (2..6) takes ratios[7-i], so the ratios run
	/// counter-clockwise from the top: ratios[1] goes to vertex 6 and ratios[5] to vertex 2. ratios
	/// needs at least six entries. Because hexInit runs first with new Mesh objects, every call
	/// restarts from the collapsed shape.
	/// </summary>
	public virtual IEnumerator setMovePos(float[] ratios){
		yield return StartCoroutine(hexInit());
		Vector3[] newMovePos = new Vector3[7];
		newMovePos[0] = new Vector3(0,0,0);
		int ratioIndex = 6;
		
		for(int i = 1;i<7;++i)
		{
			if(i == 1)
			{
				Vector3 v = new Vector3(maxPos[i].x*ratios[i-1],maxPos[i].y*ratios[i-1],maxPos[i].z*ratios[i-1]);
				newMovePos[i] = v;
			}else{
				Vector3 v = new Vector3(maxPos[i].x*ratios[7-i],maxPos[i].y*ratios[7-i],maxPos[i].z*ratios[7-i]);
				newMovePos[i] = v;
			}
		}
		movePos = newMovePos;
		
		
		Vector3[] newMovePos2 = new Vector3[12];
		// Frame index i matches fill vertex i+1, so the mapping is the same (ratios[0], then
		// ratios[6-i]). The outer and inner vertex at one angle get the same ratio.
		for(int i = 0;i<6;++i)
		{
			if(i==0)
			{
				Vector3 vF1 = new Vector3(frameMaxPos[i].x*ratios[i],frameMaxPos[i].y*ratios[i],frameMaxPos[i].z*ratios[i]);
				Vector3 vF2 = new Vector3(frameMaxPos[i+6].x*ratios[i],frameMaxPos[i+6].y*ratios[i],frameMaxPos[i+6].z*ratios[i]);
				newMovePos2[i] = vF1;
				newMovePos2[i+6] = vF2;
			}else{
				Vector3 vF1 = new Vector3(frameMaxPos[i].x*ratios[6-i],frameMaxPos[i].y*ratios[6-i],frameMaxPos[i].z*ratios[6-i]);
				Vector3 vF2 = new Vector3(frameMaxPos[i+6].x*ratios[6-i],frameMaxPos[i+6].y*ratios[6-i],frameMaxPos[i+6].z*ratios[6-i]);
				newMovePos2[i] = vF1;
				newMovePos2[i+6] = vF2;
			}
		}
		frameMovePos = newMovePos2;
	}
	
	/// <summary>
	/// Each frame applies the scale factor timer/movingTime to the targets. With movingTime 0.5 and
	/// 0.2 s frames, timer goes 0.2, 0.4, 0.6 and is then set to exactly 0.5. That frame draws the
	/// targets plus offset and meets the equality test that ends the loop.
	/// </summary>
	public virtual IEnumerator DefomeHex()
	{
		float timer = 0;
		while(true)
		{
			if(timer <= movingTime)
			{
				timer += Time.deltaTime;
			}else{
				timer = movingTime;
			}
			
			
			Vector3[] newVertices = new Vector3[7];
			// The center stays at offset; only rim points scale.
			newVertices[0] = new Vector3(0+offset.x,0+offset.y,0+offset.z);
			for(int i = 1;i<7;++i)
			{
				newVertices[i] = movePos[i]*(timer/movingTime)+offset;
			}
			mesh.vertices = newVertices;
			
			Vector3[] newVertices2 = new Vector3[12];
			for(int i = 0;i<12;++i)
			
			{
				newVertices2[i] = frameMovePos[i]*(timer/movingTime)+offset;
			}
			
			fMesh.vertices = newVertices2;
			
			if(timer == movingTime)
			{
				break;
			}
			yield return null;
		}
		
		
		
		
		
		
		
		yield return null;
	}
	/// <summary>
	/// Returns the array itself, so changes made by the caller alter what Update and DefomeHex
	/// read.
	/// </summary>
	public virtual Vector3[] getMovePos()
	{
		return movePos;
	}
	//塗りと枠のマテリアルを差し替える (枠は親の下の hexFrame)
	public virtual void setMaterial(Material mat)
	{
		((Renderer)GetComponent(typeof(Renderer))).material = mat;
	}
	/// <summary>
	/// Looks up hexFrame by name on every call.
	/// </summary>
	public virtual void setFrameMaterial(Material mat)
	{
		((Renderer)transform.parent.Find("hexFrame").gameObject.GetComponent(typeof(Renderer))).material = mat;
	}
	public virtual void Main () {
		
	}
}
