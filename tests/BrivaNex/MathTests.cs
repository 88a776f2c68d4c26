using System.Collections.Generic;
using BrivaNex.Math;
using UnityEngine;
using Xunit;

namespace Tests.BrivaNex
{
    // BrivaNexMath on the planet as the scene holds it: the 12 vertex objects of an icosahedron
    // around the origin (N01 top, Na01-05 upper ring, Sa01-05 lower ring 36 degrees on, S01 bottom).
    [Collection("Engine")]
    public class MathTests
    {
        const float R = 10f;

        static Vector3 Ring(float lonDeg, float y)
        {
            float ring = Mathf.Sqrt(R * R - y * y);
            float a = lonDeg * Mathf.Deg2Rad;
            return new Vector3(ring * Mathf.Cos(a), y, ring * Mathf.Sin(a));
        }

        // vertex positions in CSphereB's vertex order (N01, Na01..05, Sa01..05, S01)
        static Vector3[] BuildPlanet()
        {
            EngineHost.Reset();
            float y = R / Mathf.Sqrt(5f);
            var pos = new List<Vector3> { new Vector3(0, R, 0) };
            for (int k = 0; k < 5; k++) pos.Add(Ring(72f * k, y));
            for (int k = 0; k < 5; k++) pos.Add(Ring(72f * k + 36f, -y));
            pos.Add(new Vector3(0, -R, 0));
            string[] names = { "N01", "Na01", "Na02", "Na03", "Na04", "Na05", "Sa01", "Sa02", "Sa03", "Sa04", "Sa05", "S01" };
            for (int i = 0; i < names.Length; i++)
                new GameObject(names[i]).transform.position = pos[i];
            return pos.ToArray();
        }

        static CSphereB NewSphere()
        {
            var sphere = new CSphereB();
            Assert.True(sphere.Initialize());
            return sphere;
        }

        [Fact]
        public void TriangleIndexOfPointAboveFace()
        {
            Vector3[] v = BuildPlanet();
            CSphereB sphere = NewSphere();
            // face 7 is (Na02, Sa02, Na03); face 15 is (S01, Sa01, Sa02)
            Assert.Equal(7, sphere.GetTriangleIndex((v[2] + v[7] + v[3]) * (2f / 3f)));
            Assert.Equal(15, sphere.GetTriangleIndex((v[11] + v[6] + v[7]) * (2f / 3f)));
        }

        [Fact]
        public void TriangleIndexOfPointOnNoFace()
        {
            BuildPlanet();
            // the centre gives no ray direction, so no face is hit
            Assert.Equal(-1, NewSphere().GetTriangleIndex(Vector3.zero));
        }

        [Fact]
        public void NeighboursShareAVertex()
        {
            BuildPlanet();
            CSphereB sphere = NewSphere();
            Assert.Equal(new List<byte> { 1, 2, 3, 4, 5, 6, 7, 13, 14 }, sphere.GetNeighborList(0));
            Assert.Equal(new List<byte> { 15, 16, 17, 18, 19 }, sphere.GetNeighborListToVertex(11));
            Assert.Null(sphere.GetNeighborList(20));
        }

        [Fact]
        public void NearestVertexOfFace()
        {
            Vector3[] v = BuildPlanet();
            CSphereB sphere = NewSphere();
            // face 15 (S01, Sa01, Sa02): a point near Sa02 on it
            Vector3 p = v[7] * 0.8f + v[6] * 0.1f + v[11] * 0.1f;
            Assert.Equal(7, sphere.GetNearestVertex(15, p));
        }

        [Fact]
        public void LineHitsAndMissesTriangle()
        {
            Vector3 a = new Vector3(-1, -1, 5), b = new Vector3(2, -1, 5), c = new Vector3(-1, 2, 5);
            Vector3 hit = Vector3.zero;
            Assert.True(CTriangle3.GetIntersection(a, b, c, Vector3.zero, new Vector3(0, 0, 1), ref hit));
            Assert.True(Vector3.Distance(new Vector3(0, 0, 5), hit) < 1e-4f);

            Vector3 miss = new Vector3(7, 7, 7);
            Assert.False(CTriangle3.GetIntersection(a, b, c, Vector3.zero, new Vector3(3, 3, 1), ref miss));
            // the triangle behind the line's start is not hit either
            Assert.False(CTriangle3.GetIntersection(a, b, c, Vector3.zero, new Vector3(0, 0, -1), ref miss));
            Assert.Equal(new Vector3(7, 7, 7), miss);
        }

        [Fact]
        public void PinchOutEnlargesPinchInDoesNot()
        {
            Vector2 o1 = new Vector2(100, 100), o2 = new Vector2(200, 100);
            Assert.True(CVector2.IsEnlarge(o1, o2, new Vector2(80, 100), new Vector2(220, 100)));
            Assert.False(CVector2.IsEnlarge(o1, o2, new Vector2(120, 100), new Vector2(180, 100)));
        }
    }
}
