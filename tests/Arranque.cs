// The engine is one static world: tests run one at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArranqueTests
{
	[Fact]
	public void ElInicioVaDelMenuALaEtapaYElLuchadorCamina()
	{
		StringWriter salida = new StringWriter();
		warrior w = Program.Recorrido(salida);
		Assert.Empty(Engine.Errors);
		Assert.Equal("stage1", Application.loadedLevelName);
		Assert.True(w.transform.position.x > 1f, salida.ToString());
		Assert.Contains("defeats 1", salida.ToString());
	}
}
