/*
 * An undirected segment between two grid points; all three Equal overloads reduce to the four-int
 * form, which accepts either endpoint order.
 */
using UnityEngine;

public struct Line{
    public Cross.Point start, end;
    public Line(int x1, int y1,int x2, int y2){
        start = new Cross.Point(x1, y1);
        end = new Cross.Point(x2, y2);
    }
    public Line(Cross.Point start, Cross.Point end){
        this.start = start;this.end = end;
    }

    public bool Equal(Line line){
        return Equal(line.start, line.end);
    }
    
    public bool Equal(Cross.Point start, Cross.Point end){
        return Equal(start.x, start.y, end.x, end.y);
    }
    
    public bool Equal(int x1, int y1, int x2, int y2){
        // For example, a line from (1,2) to (3,4) equals both (1,2,3,4) and (3,4,1,2).
        return (start.x == x1 && start.y == y1 && end.x == x2 && end.y == y2) || (start.x == x2 && start.y == y2 && end.x == x1 && end.y == y1);
    }
}
