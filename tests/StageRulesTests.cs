/*
 * Tests Cross's Line and Stage types directly, with no Harness. Line equality ignores endpoint
 * order, a Stage built from a line list derives its vertices, and AddVertex and RemoveLastVertex
 * keep one line fewer than vertices.
 */
using System.Collections.Generic;
using Cross;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The first commit's stage rules that need no engine.
	/// </summary>
	public class StageRulesTests
	{
		[Fact]
		public void LineEqualityIgnoresDirection()
		{
			Line line = new Line(1, 2, 3, 4);

			Assert.True(line.Equal(new Line(1, 2, 3, 4)));
			Assert.True(line.Equal(new Line(3, 4, 1, 2)));
			Assert.True(line.Equal(new Point(3, 4), new Point(1, 2)));
			Assert.False(line.Equal(new Line(1, 2, 3, 3)));
		}

		[Fact]
		public void StageRebuildsItsPointsFromItsLines()
		{
			// The lines chain 1,1 to 2,2 to 3,2 to 2,1, so the expected vertices are the four
			// endpoints in path order, with each shared end counted once.
			List<Line> lines = new List<Line> { new Line(1, 1, 2, 2), new Line(2, 2, 3, 2), new Line(3, 2, 2, 1) };

			Stage stage = new Stage(1, true, false, false, false, 0f, 0, "", "", 3, 3, lines);

			Assert.Equal(4, stage.VertexCount);
			Assert.Equal(new Point(1, 1), stage.Vertex(0));
			Assert.Equal(new Point(2, 2), stage.Vertex(1));
			Assert.Equal(new Point(3, 2), stage.Vertex(2));
			Assert.Equal(new Point(2, 1), stage.Vertex(3));
		}

		[Fact]
		public void AddAndRemoveVertexKeepOneLineFewerThanPoints()
		{
			Stage stage = new Stage(false, 3, 3);

			stage.AddVertex(1, 1);
			Assert.Equal(0, stage.LineCount);
			stage.AddVertex(2, 2);
			stage.AddVertex(3, 2);
			Assert.Equal(3, stage.VertexCount);
			Assert.Equal(2, stage.LineCount);
			Assert.True(stage.Line(1).Equal(2, 2, 3, 2));

			// Removing the last vertex drops the last line, which leaves only the 1,1 to 2,2 line.
			stage.RemoveLastVertex();
			Assert.Equal(2, stage.VertexCount);
			Assert.Equal(1, stage.LineCount);
			Assert.True(stage.Line(0).Equal(1, 1, 2, 2));
		}
	}
}
