/*
 * Holds one puzzle stage: its descriptive data (owner name, problem text, rating, clear, favourite
 * and public flags) and a path stored as a vertex list plus a line list. One constructor starts a
 * stage of the given size and can fill it with a grid of vertices. The other loads a stage through
 * Create, which rebuilds the vertices from a chain of lines. AddVertex and RemoveLastVertex then
 * grow or shrink both lists together. Line and Vertex read entries by index.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 스테이지
/// </summary>
public class Stage {
    int index;
    bool status;
    bool favorite;
    bool clear;
    bool trySolve;
    float rate;
    int myRate;
    string userName;
    string problem;
    Point size;

    /// <summary>
    /// Both lists may stay null until first use. When built through Create or AddVertex, line k
    /// joins vertex k to vertex k+1, so a non-empty path has one more vertex than lines.
    /// </summary>
    List<Line> lineList;
    List<Point> vertexList;

    /// <summary>
    /// 스테이지 생성 (내 스테이지)
    /// </summary>
    /// <param name="add"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public Stage( bool add, int x, int y ) {
        // Size is set even when add is false. In that case both lists stay null.
        Size = new Point( x, y );
        if ( add == false ) return;
        if ( (vertexList == null) || (vertexList.Count <= 0) ) {
            vertexList = new List<Point>();
            // The grid is 1-based and filled row by row. For x=2, y=3 this gives
            // (1,1),(2,1),(1,2),(2,2),(1,3),(2,3): six vertices and no lines.
            for ( int j= 1, cnt2= y+1; j < cnt2; ++j ) {
                for ( int i= 1, cnt1= x+1; i < cnt1; ++i ) {
                    vertexList.Add( new Point( i, j ) );
                }
            }
        }
    }
    /// <summary>
    /// 스테이지 생성 (친구 스테이지)
    /// </summary>
    /// <param name="index"></param>
    /// <param name="status"></param>
    /// <param name="clear"></param>
    /// <param name="rate"></param>
    /// <param name="myRate"></param>
    /// <param name="userName"></param>
    /// <param name="problem"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="lineList"></param>
    public Stage( int index, bool status, bool favorite, bool clear, bool trySolve, float rate, int myRate, string userName, string problem, int x, int y, List<Line> lineList ) {
        Create( index, status, favorite, clear, trySolve, rate, myRate, userName, problem, x, y, lineList );
    }

    /// <summary>
    /// Every setter is private, so these values change only through the constructors, Create, or
    /// SwitchFavorite for Favorite.
    /// </summary>
    public int Index {
        get { return index; }
        private set { index = value; }
    }

    public bool PublicStatus {
        get { return status; }
        private set { status = value; }
    }

    public bool Favorite {
        get { return favorite; }
        private set { favorite = value; }
    }

    public bool Clear {
        get { return clear; }
        private set { clear = value; }
    }

    public bool Try {
        get { return trySolve; }
        private set { trySolve = value; }
    }

    public float Rate {
        get { return rate; }
        private set { rate = value; }
    }

    public int MyRate {
        get { return myRate; }
        private set { myRate = value; }
    }

    public string UserName {
        get { return userName; }
        private set { userName = value; }
    }

    public string Problem {
        get { return problem; }
        private set { problem = value; }
    }

    public Point Size {
        get { return size; }
        private set { size = value; }
    }

    public int LineCount {
        // A list that was never created counts as zero, so callers need no null check.
        get { return ( lineList == null ) ? 0 : lineList.Count; }
    }

    public int VertexCount {
        get { return ( vertexList == null ) ? 0 : vertexList.Count; }
    }

    void Create( int index, bool status, bool favorite, bool clear, bool trySolve, float rate, int myRate, string userName, string problem, int x, int y, List<Line> lineList ) {
        Index = index;
        PublicStatus = status;
        Favorite = favorite;
        Clear = clear;
        Try = trySolve;
        Rate = rate;
        MyRate = myRate;
        UserName = userName;
        Problem = problem;
        Size = new Point( x, y );

        // The caller's list is stored, not copied, so later changes from either side are seen by
        // both.
        this.lineList = lineList;
        if ( (lineList != null) && (lineList.Count > 0) ) {
            // The vertices are the first line's start followed by each line's end. Lines A→B and
            // B→C give [A, B, C]. A null or empty line list leaves vertexList unset.
            vertexList = new List<Point>();
            vertexList.Add( lineList[0].start );
            for ( int i= 0, cnt= lineList.Count; i < cnt; ++i ) {
                vertexList.Add( lineList[i].end );
            }
        }
    }

    bool Contains( int x1, int y1, int x2, int y2 ) {
        if ( lineList == null ) return false;

        Truncation( ref lineList );

        return false;
    }

    void Truncation( ref List<Line> lineList ) {
        if ( (lineList == null) || (lineList.Count <= 0) ) return;

        for ( int i= lineList.Count; -1 < i; ++i ) {
            if ( Contains( lineList[i].start.x, lineList[i].start.y, lineList[i].end.x, lineList[i].end.y ) == true ) {
                lineList.RemoveAt( i );
            }
        }
    }

    public Line Line( int index ) {
        // An empty or missing list yields a default Line. On a non-empty list, an out-of-range
        // index throws from the List indexer.
        if ( (lineList == null) || (lineList.Count <= 0) ) return new Line();
        return lineList[index];
    }

    public Point Vertex( int index) {
        // Same rule as Line: a default Point when empty, an indexer exception when out of range.
        if ( (vertexList == null) || (vertexList.Count <= 0) ) return new Point();
        return vertexList[index];
    }

    /// <summary>
    /// 스테이지 만들기에서 사용될 정점 및 선 추가
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void AddVertex( int x, int y ) {
        if ( vertexList == null ) {
            vertexList = new List<Point>();
        }
        //정점 리스트 추가
        vertexList.Add( new Point( x, y ) );

        if ( (lineList == null) || (lineList.Count <= 0 ) ) {
            lineList = new List<Line>();
        }

        //선 리스트 추가
        if ( 1 < vertexList.Count ) {
            // Each new vertex is joined to the one before it. With vertices P and Q, adding R
            // appends line Q→R. The first vertex adds no line.
            lineList.Add( new Line( vertexList[vertexList.Count-2], vertexList[vertexList.Count-1] ) );
        }
    }

    /// <summary>
    /// 스테이지에서 정점 제거
    /// </summary>
    public void RemoveLastVertex() {
        if ( (vertexList == null) || (vertexList.Count <= 0) ) return;

        //정점 제거
        vertexList.RemoveAt( vertexList.Count - 1 );

        //선 제거
        if ( (lineList != null) && (lineList.Count > 0) ) {
            // One line goes with each removed vertex. Removing the only vertex finds an empty line
            // list and leaves it as is.
            lineList.RemoveAt( lineList.Count - 1 );
        }
    }

    public void RemoveAllVertex() {
        // Fresh empty lists replace the old ones. Any list handed in through Create is no longer
        // referenced.
        vertexList = new List<Point>();
        lineList = new List<Line>();
    }

    public void SwitchFavorite() {
        Favorite = Favorite == true ? false : true;
    }
}
